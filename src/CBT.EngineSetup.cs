/*
 * Sets up a Windows Forms line-array speaker tool and its native calculation library. It groups
 * the numbered designer controls into indexable arrays and tags each control with its position. It
 * loads LACprimb.dll and binds its exports to delegates. From the form state it builds one flat
 * integer parameter block and passes it to SetSpData. It also starts the background coverage
 * calculation and derives speaker coordinates relative to a chosen origin. DllLoad, which resolves
 * the exports and sizes SpData.IPValue, must succeed before DLLInit writes that block.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;     //    タイマー

namespace GARVITIA
{
    public partial class CBT : Form
    {

        /// <summary>
        /// Copies the designer's separately named controls into the array fields, so code elsewhere
        /// can reach the control for speaker group 1–3 and slot 0–3 by index. Every array must
        /// already be allocated: four slots for each per-group array, 4x4 for tbPlArr and six for
        /// the mic arrays. Otherwise an assignment here throws IndexOutOfRangeException.
        /// </summary>
        void InitControls()     // コントロール配列の初期化
        {
            cbBoxArr1[0] = cbBox1_1; cbBoxArr1[1] = cbBox1_2; cbBoxArr1[2] = cbBox1_3; cbBoxArr1[3] = cbBox1_4;
            cbBoxArr2[0] = cbBox2_1; cbBoxArr2[1] = cbBox2_2; cbBoxArr2[2] = cbBox2_3; cbBoxArr2[3] = cbBox2_4;
            cbBoxArr3[0] = cbBox3_1; cbBoxArr3[1] = cbBox3_2; cbBoxArr3[2] = cbBox3_3; cbBoxArr3[3] = cbBox3_4;

            chbMS_Arr1[0] = chbMS1_1; chbMS_Arr1[1] = chbMS1_2; chbMS_Arr1[2] = chbMS1_3; chbMS_Arr1[3] = chbMS1_4;
            chbMS_Arr2[0] = chbMS2_1; chbMS_Arr2[1] = chbMS2_2; chbMS_Arr2[2] = chbMS2_3; chbMS_Arr2[3] = chbMS2_4;
            chbMS_Arr3[0] = chbMS3_1; chbMS_Arr3[1] = chbMS3_2; chbMS_Arr3[2] = chbMS3_3; chbMS_Arr3[3] = chbMS3_4;

            chbBN_Arr1[0] = chbBN1_1; chbBN_Arr1[1] = chbBN1_2; chbBN_Arr1[2] = chbBN1_3; chbBN_Arr1[3] = chbBN1_4;
            chbBN_Arr2[0] = chbBN2_1; chbBN_Arr2[1] = chbBN2_2; chbBN_Arr2[2] = chbBN2_3; chbBN_Arr2[3] = chbBN2_4;
            chbBN_Arr3[0] = chbBN3_1; chbBN_Arr3[1] = chbBN3_2; chbBN_Arr3[2] = chbBN3_3; chbBN_Arr3[3] = chbBN3_4;

            cbTapArr1[0] = cbTap1_1; cbTapArr1[1] = cbTap1_2; cbTapArr1[2] = cbTap1_3; cbTapArr1[3] = cbTap1_4;
            cbTapArr2[0] = cbTap2_1; cbTapArr2[1] = cbTap2_2; cbTapArr2[2] = cbTap2_3; cbTapArr2[3] = cbTap2_4;
            cbTapArr3[0] = cbTap3_1; cbTapArr3[1] = cbTap3_2; cbTapArr3[2] = cbTap3_3; cbTapArr3[3] = cbTap3_4;

            rbSpArr1[0] = rbSp1_1; rbSpArr1[1] = rbSp1_2; rbSpArr1[2] = rbSp1_3; rbSpArr1[3] = rbSp1_4;
            rbSpArr2[0] = rbSp2_1; rbSpArr2[1] = rbSp2_2; rbSpArr2[2] = rbSp2_3; rbSpArr2[3] = rbSp2_4;
            rbSpArr3[0] = rbSp3_1; rbSpArr3[1] = rbSp3_2; rbSpArr3[2] = rbSp3_3; rbSpArr3[3] = rbSp3_4;

            tbSA_Arr1[0] = tbSA1_1; tbSA_Arr1[1] = tbSA1_2; tbSA_Arr1[2] = tbSA1_3; tbSA_Arr1[3] = tbSA1_4;
            tbSA_Arr2[0] = tbSA2_1; tbSA_Arr2[1] = tbSA2_2; tbSA_Arr2[2] = tbSA2_3; tbSA_Arr2[3] = tbSA2_4;
            tbSA_Arr3[0] = tbSA3_1; tbSA_Arr3[1] = tbSA3_2; tbSA_Arr3[2] = tbSA3_3; tbSA_Arr3[3] = tbSA3_4;

            tbSpY_Arr1[0] = tbSp1Y_1; tbSpY_Arr1[1] = tbSp1Y_2; tbSpY_Arr1[2] = tbSp1Y_3; tbSpY_Arr1[3] = tbSp1Y_4;
            tbSpY_Arr2[0] = tbSp2Y_1; tbSpY_Arr2[1] = tbSp2Y_2; tbSpY_Arr2[2] = tbSp2Y_3; tbSpY_Arr2[3] = tbSp2Y_4;
            tbSpY_Arr3[0] = tbSp3Y_1; tbSpY_Arr3[1] = tbSp3Y_2; tbSpY_Arr3[2] = tbSp3Y_3; tbSpY_Arr3[3] = tbSp3Y_4;

            vsbSA1_Arr1[0] = vsbSA1d1_1; vsbSA1_Arr1[1] = vsbSA1d1_2; vsbSA1_Arr1[2] = vsbSA1d1_3; vsbSA1_Arr1[3] = vsbSA1d1_4;
            vsbSA1_Arr2[0] = vsbSA1d2_1; vsbSA1_Arr2[1] = vsbSA1d2_2; vsbSA1_Arr2[2] = vsbSA1d2_3; vsbSA1_Arr2[3] = vsbSA1d2_4;
            vsbSA1_Arr3[0] = vsbSA1d3_1; vsbSA1_Arr3[1] = vsbSA1d3_2; vsbSA1_Arr3[2] = vsbSA1d3_3; vsbSA1_Arr3[3] = vsbSA1d3_4;

            // The first index of tbPlArr is the position number 1–4 minus one. The second index
            // picks front distance, rear distance, front height or rear height, in that order.
            tbPlArr[0, 0] = tbDistFrPl1; tbPlArr[0, 1] = tbDistRrPl1; tbPlArr[0, 2] = tbHeightFrPl1; tbPlArr[0, 3] = tbHeightRrPl1;
            tbPlArr[1, 0] = tbDistFrPl2; tbPlArr[1, 1] = tbDistRrPl2; tbPlArr[1, 2] = tbHeightFrPl2; tbPlArr[1, 3] = tbHeightRrPl2;
            tbPlArr[2, 0] = tbDistFrPl3; tbPlArr[2, 1] = tbDistRrPl3; tbPlArr[2, 2] = tbHeightFrPl3; tbPlArr[2, 3] = tbHeightRrPl3;
            tbPlArr[3, 0] = tbDistFrPl4; tbPlArr[3, 1] = tbDistRrPl4; tbPlArr[3, 2] = tbHeightFrPl4; tbPlArr[3, 3] = tbHeightRrPl4;

            // The mic arrays have six entries, unlike the four-slot speaker arrays above, so they
            // get their own Tag loop below.
            chbMicArr[0] = chbMic1; chbMicArr[1] = chbMic2; chbMicArr[2] = chbMic3;
            chbMicArr[3] = chbMic4; chbMicArr[4] = chbMic5; chbMicArr[5] = chbMic6;
            tbSPLbMicArr[0] = tbSPLbMic1; tbSPLbMicArr[1] = tbSPLbMic2; tbSPLbMicArr[2] = tbSPLbMic3;
            tbSPLbMicArr[3] = tbSPLbMic4; tbSPLbMicArr[4] = tbSPLbMic5; tbSPLbMicArr[5] = tbSPLbMic6;
            tbSPLnMicArr[0] = tbSPLnMic1; tbSPLnMicArr[1] = tbSPLnMic2; tbSPLnMicArr[2] = tbSPLnMic3;
            tbSPLnMicArr[3] = tbSPLnMic4; tbSPLnMicArr[4] = tbSPLnMic5; tbSPLnMicArr[5] = tbSPLnMic6;
            tbFlatbMicArr[0] = tbFlatbMic1; tbFlatbMicArr[1] = tbFlatbMic2; tbFlatbMicArr[2] = tbFlatbMic3;
            tbFlatbMicArr[3] = tbFlatbMic4; tbFlatbMicArr[4] = tbFlatbMic5; tbFlatbMicArr[5] = tbFlatbMic6;
            tbFlatnMicArr[0] = tbFlatnMic1; tbFlatnMicArr[1] = tbFlatnMic2; tbFlatnMicArr[2] = tbFlatnMic3;
            tbFlatnMicArr[3] = tbFlatnMic4; tbFlatnMicArr[4] = tbFlatnMic5; tbFlatnMicArr[5] = tbFlatnMic6;

            // Tagにインデックスを設定
            int i;
            // Each Tag holds the control's slot index. A handler shared by a whole group can then
            // read the slot back from the sender's Tag instead of comparing control names. For
            // example, cbBox2_3 gets Tag 2.
            for (i = 0; i < 4; i++)
            {
                cbBoxArr1[i].Tag = i; cbBoxArr2[i].Tag = i; cbBoxArr3[i].Tag = i;
                chbBN_Arr1[i].Tag = i; chbBN_Arr2[i].Tag = i; chbBN_Arr3[i].Tag = i;
                chbMS_Arr1[i].Tag = i; chbMS_Arr2[i].Tag = i; chbMS_Arr3[i].Tag = i;
                tbSA_Arr1[i].Tag = i; tbSA_Arr2[i].Tag = i; tbSA_Arr3[i].Tag = i;
                tbSpY_Arr1[i].Tag = i; tbSpY_Arr2[i].Tag = i; tbSpY_Arr3[i].Tag = i;
                vsbSA1_Arr1[i].Tag = i; vsbSA1_Arr2[i].Tag = i; vsbSA1_Arr3[i].Tag = i;
                cbTapArr1[i].Tag = i; cbTapArr2[i].Tag = i; cbTapArr3[i].Tag = i;
                rbSpArr1[i].Tag = i; rbSpArr2[i].Tag = i; rbSpArr3[i].Tag = i;
            }

            for (i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // A new int[2] is made for every cell because Tag stores a reference. If one
                    // array were reused, all sixteen text boxes would share it and read {3,3}
                    // after the loop. When the loop ends, the field nInd2 still refers to the
                    // {3,3} array.
                    nInd2 = new int[2];
                    nInd2[0] = i;
                    nInd2[1] = j;
                    tbPlArr[i, j].Tag = nInd2;
                }
            }

            // The six mic controls of each kind get Tags 0 to 5, matching their positions in the
            // arrays filled above.
            for (i = 0; i < 6; i++)
            {
                chbMicArr[i].Tag = i;
                tbSPLbMicArr[i].Tag = i;
                tbSPLnMicArr[i].Tag = i;
                tbFlatbMicArr[i].Tag = i;
                tbFlatnMicArr[i].Tag = i;
            }
        }
        //***************************************************************
        bool DllLoad()     // DLL読込みと関数アドレス取得
        {
            bool bRet;
            // The copy next to the executable is tried first. SpData.Path is tried only when that
            // load fails.
            string strPath = Application.StartupPath + "\\LACprimb.dll";

            hDll = LoadLibrary(strPath);
            // If the fallback load also fails, no delegates are bound and IPValue is not
            // allocated. The caller gets false.
            if (hDll == IntPtr.Zero)
            {
                hDll = LoadLibrary(SpData.Path);
                if (hDll == IntPtr.Zero)
                {
                    MessageBox.Show("ERROR - LoadLibrary");
                    return false;
                }
            }
            else
            {
                // The path is saved only when the startup-folder copy loads. After a fallback
                // load, SpData.Path keeps the value that was used.
                SpData.Path = strPath;
            }

            // The library is released only when an export is missing. The delegates already bound
            // up to that point stay assigned but point into the unloaded module.
            bRet = GetExportedFuncs(hDll);
            if (!bRet)
            {
                FreeLibrary(hDll);
                return false;
            }

            // These are the first calls through the new delegates, so they depend on
            // GetExportedFuncs having succeeded.
            nDllVersion = GetVersionDLL();
            int nDataNum = GetDataValue();
            try
            {
                // The buffer gets eight more slots than the library reports. nIPV keeps that
                // length for later use. DLLInit writes indices up to 545, so the buffer must hold
                // at least 546 entries, which means GetDataValue must return 538 or more.
                SpData.IPValue = new int[nDataNum + 8];
                SpData.nIPV = nDataNum + 8;
            }
            catch (Exception)
            {
                MessageBox.Show("DLLInit: Memory Error", "DLLInit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        //***************************************************************
        private unsafe bool DLLInit(bool bDataInint)    // 初期化パラメータ設定
        {
            int m;

            // When bDataInint is false, nothing is written or sent and the method still returns
            // true.
            if (bDataInint)
            {
                int nIndex1, n = 0, k = 0, l = 0, a = 0;

                // For each speaker group, the tap index comes from whichever slot's radio button
                // is checked. If none is checked, the value stays 0.
                int[] nEqAttTap = { 0,0,0 };
                if (rbSp1_1.Checked)     nEqAttTap[0] = cbTap1_1.SelectedIndex;
                else if (rbSp1_2.Checked)     nEqAttTap[0] = cbTap1_2.SelectedIndex;
                else if (rbSp1_3.Checked)     nEqAttTap[0] = cbTap1_3.SelectedIndex;
                else if (rbSp1_4.Checked)     nEqAttTap[0] = cbTap1_4.SelectedIndex;

                if (rbSp2_1.Checked)     nEqAttTap[1] = cbTap2_1.SelectedIndex;
                else if (rbSp2_2.Checked)     nEqAttTap[1] = cbTap2_2.SelectedIndex;
                else if (rbSp2_3.Checked)     nEqAttTap[1] = cbTap2_3.SelectedIndex;
                else if (rbSp2_4.Checked)     nEqAttTap[1] = cbTap2_4.SelectedIndex;

                if (rbSp3_1.Checked)     nEqAttTap[2] = cbTap3_1.SelectedIndex;
                else if (rbSp3_2.Checked)     nEqAttTap[2] = cbTap3_2.SelectedIndex;
                else if (rbSp3_3.Checked)     nEqAttTap[2] = cbTap3_3.SelectedIndex;
                else if (rbSp3_4.Checked)     nEqAttTap[2] = cbTap3_4.SelectedIndex;

                // *** ラインアレイスピーカパラメータ ***
                SpData.IPValue[0] = 546;                   //データ数
                SpData.IPValue[1] = 7497046;               //Dllバージョン
                SpData.IPValue[2] = nBoxNum;                    // スピーカー設置 台数
                SpData.IPValue[3] = Bdat.nAirAbsorb;      //空気吸収
                SpData.IPValue[4] = 0;                          // 予備
                // The cast truncates toward zero, so an OverAtt of 2.37 is stored as 23 and -1.26
                // as -12.
                SpData.IPValue[5] = (int)(Bdat.OverAtt * 10); // オーバーラップ時の減衰量(10倍値)

                //スピーカー別パラメータ設定
                int nID = 0;
                // nID counts only enabled groups, so the slots are packed. If group 1 is unchecked
                // and groups 2 and 3 are checked, group 2 fills slot 0 and group 3 fills slot 1.
                // Bdat.Att, Bdat.Del and Box_model are still indexed by the group number S.
                for (int S = 0; S < 3; S++)
                {
                    if (S == 0)
                        if (!chbSp1.Checked) continue;
                        else
                        {
                            n = nBoxSel1 - 1;
                            // nBoxSel1 counts from 1, so a value of 0 would index -1 and throw.
                            // Adding 0.5 before the cast rounds positive lengths to the nearest
                            // tenth: 1.26 becomes 12.6 + 0.5 = 13.1, which is stored as 13.
                            SpData.IPValue[6 + nID] = ((int)(SA_Arr1[n] * 10 + 0.5f));
                        }//併設長
                    if (S == 1)
                        if (!chbSp2.Checked) continue;
                        else
                        {
                            n = nBoxSel2 - 1;
                            SpData.IPValue[6 + nID] = (int)(SA_Arr2[n] * 10 + 0.5f);
                        }//併設長
                    if (S == 2)
                        if (!chbSp3.Checked) continue;
                        else
                        {
                            n = nBoxSel3 - 1;
                            SpData.IPValue[6 + nID] = ((int)(SA_Arr3[n] * 10 + 0.5f));
                        }//併設長

                    // Each quantity has its own region of IPValue: 6, 34, 62, 90 and 93, indexed
                    // by nID. The region at 90 and the one at 93 are three apart, so together they
                    // hold at most three packed slots.
                    SpData.IPValue[34 + nID] = ((int)(Bdat.Att[S] * 10));
                    // Delay is stored in thousandths, rounded half up. For example, 0.0124 gives
                    // 12.4 + 0.5 = 12.9, which is stored as 12.
                    SpData.IPValue[62 + nID] = (int)(Bdat.Del[S] * 1000 + 0.5);
                    SpData.IPValue[90 + nID] = Box_model[S];
                    SpData.IPValue[93 + nID] = nEqAttTap[S];

                    // The 21 band values go into ch, but the transfer below copies lL[0..6]. What
                    // reaches IPValue therefore depends on how unAttSt lays out these two fields.
                    unAttSt unAtt = new unAttSt();
                    {
                        if (S == 0)
                        {
                            // k, l and a are reset to 0 on every pass and then set from the
                            // checked row radio. The grouping step below reads the same row
                            // variable for this S.
                            for (m = 0; m < 21; m++)
                            {
                                k = l = a = 0;
                                if (rbSp1_2.Checked) k = 1;
                                else if (rbSp1_3.Checked) k = 2;
                                else if (rbSp1_4.Checked) k = 3;
                                unAtt.ch[m] = nEqAttFr1[k, m];
                            }
                        }
                        if (S == 1)
                        {
                            for (m = 0; m < 21; m++)
                            {
                                l = k = a = 0;
                                if (rbSp2_2.Checked) l = 1;
                                else if (rbSp2_3.Checked) l = 2;
                                else if (rbSp2_4.Checked) l = 3;
                                unAtt.ch[m] = nEqAttFr2[l, m];
                            }
                        }
                        if (S == 2)
                        {
                            for (m = 0; m < 21; m++)
                            {
                                a = k = l = 0;
                                if (rbSp3_2.Checked) a = 1;
                                else if (rbSp3_3.Checked) a = 2;
                                else if (rbSp3_4.Checked) a = 3;
                                unAtt.ch[m] = nEqAttFr3[a, m];
                            }
                        }

                        // Seven ints per packed slot start at 118. Slot 2 writes indices 132 to
                        // 138.
                        for (m = 0; m < 7; m++)
                            SpData.IPValue[118 + nID * 7 + m] = unAtt.lL[m];
                    }
                    // lL is cleared to 0 before any group bits are set, because GrBitSet only ever
                    // sets flags to 1 and never clears them.
                    GroopBitSt unGr = new GroopBitSt();

                    for (m = 0; m < 8; m++) unGr.lL[m] = 0;

                    if (S == 0)
                    {
                        // The enable flag and the member list both come from row k, which was set
                        // from the selected row radio button. SlGroup2 and SlGroup3 below follow
                        // the same pattern with l and a.
                        if (SlGroup1[k, 0].bGroup) GrBitSet(unGr.Groop0, SlGroup1[k, 0].bSlNum);
                        if (SlGroup1[k, 1].bGroup) GrBitSet(unGr.Groop1, SlGroup1[k, 1].bSlNum);
                        if (SlGroup1[k, 2].bGroup) GrBitSet(unGr.Groop2, SlGroup1[k, 2].bSlNum);
                        if (SlGroup1[k, 3].bGroup) GrBitSet(unGr.Groop3, SlGroup1[k, 3].bSlNum);
                        if (SlGroup1[k, 4].bGroup) GrBitSet(unGr.Groop4, SlGroup1[k, 4].bSlNum);
                        if (SlGroup1[k, 5].bGroup) GrBitSet(unGr.Groop5, SlGroup1[k, 5].bSlNum);
                        if (SlGroup1[k, 6].bGroup) GrBitSet(unGr.Groop6, SlGroup1[k, 6].bSlNum);
                        if (SlGroup1[k, 7].bGroup) GrBitSet(unGr.Groop7, SlGroup1[k, 7].bSlNum);
                    }
                    if (S == 1)
                    {
                        if (SlGroup2[l, 0].bGroup) GrBitSet(unGr.Groop0, SlGroup2[l, 0].bSlNum);
                        if (SlGroup2[l, 1].bGroup) GrBitSet(unGr.Groop1, SlGroup2[l, 1].bSlNum);
                        if (SlGroup2[l, 2].bGroup) GrBitSet(unGr.Groop2, SlGroup2[l, 2].bSlNum);
                        if (SlGroup2[l, 3].bGroup) GrBitSet(unGr.Groop3, SlGroup2[l, 3].bSlNum);
                        if (SlGroup2[l, 4].bGroup) GrBitSet(unGr.Groop4, SlGroup2[l, 4].bSlNum);
                        if (SlGroup2[l, 5].bGroup) GrBitSet(unGr.Groop5, SlGroup2[l, 5].bSlNum);
                        if (SlGroup2[l, 6].bGroup) GrBitSet(unGr.Groop6, SlGroup2[l, 6].bSlNum);
                        if (SlGroup2[l, 7].bGroup) GrBitSet(unGr.Groop7, SlGroup2[l, 7].bSlNum);
                    }
                    if (S == 2)
                    {
                        if (SlGroup3[a, 0].bGroup) GrBitSet(unGr.Groop0, SlGroup3[a, 0].bSlNum);
                        if (SlGroup3[a, 1].bGroup) GrBitSet(unGr.Groop1, SlGroup3[a, 1].bSlNum);
                        if (SlGroup3[a, 2].bGroup) GrBitSet(unGr.Groop2, SlGroup3[a, 2].bSlNum);
                        if (SlGroup3[a, 3].bGroup) GrBitSet(unGr.Groop3, SlGroup3[a, 3].bSlNum);
                        if (SlGroup3[a, 4].bGroup) GrBitSet(unGr.Groop4, SlGroup3[a, 4].bSlNum);
                        if (SlGroup3[a, 5].bGroup) GrBitSet(unGr.Groop5, SlGroup3[a, 5].bSlNum);
                        if (SlGroup3[a, 6].bGroup) GrBitSet(unGr.Groop6, SlGroup3[a, 6].bSlNum);
                        if (SlGroup3[a, 7].bGroup) GrBitSet(unGr.Groop7, SlGroup3[a, 7].bSlNum);
                    }

                    // Eight ints per packed slot start at 314. Slot 2 writes indices 330 to 337.
                    for (m = 0; m < 8; m++)
                        SpData.IPValue[314 + nID * 8 + m] = unGr.lL[m];

                    nID++;  // 転送数変数にプラス
                }

                // *** チェックサム計算 ***
                
                int nSum = 0;
                // The sum covers indices 2 through 544 and is stored at 545. Indices 0 and 1 are
                // left out. Any change to a value in that range must happen before this sum, or
                // the stored total will not match.
                int nLen = 545;
                for (nIndex1 = 2; nIndex1 < nLen; nIndex1++) nSum += SpData.IPValue[nIndex1];
                SpData.IPValue[nLen] = nSum;

                // The whole buffer is passed in one call, so the checksum has to be written before
                // the transfer.
                SetSpData(SpData.IPValue);

            }


            return true;
        }
        //***************************************************************
        bool DLLFailed(string Str)//エラーメッセージ表示して解放
        {
            // Shows the message, releases the library handle and returns false, so a caller can
            // write "return DLLFailed(...)".
            MessageBox.Show(Str);
            FreeLibrary(hDll);
            return false;
        }
        /// <summary>
        /// Resolves 13 exports by name and wraps each one in its delegate type. It stops at the
        /// first export that is missing. The delegates are valid only while hDll stays loaded.
        /// </summary>
        bool GetExportedFuncs(IntPtr hDll)
        {
            // 関数配列名に関数名を指定してアドレスを得る
            IntPtr ptr;

            ptr = GetProcAddress(hDll, "GetVersionDLL");
            //指定した関数のアドレスを返す
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find GetVersionDLL function");
                return false;
            }
            // The delegate type must match the native signature and calling convention. Marshal
            // cannot check this, so a mismatch shows up only when the delegate is called.
            GetVersionDLL = (pGetVersionDLL)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pGetVersionDLL));

            ptr = GetProcAddress(hDll, "GetDataValue");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find GetDataValue function");
                return false;
            }
            GetDataValue = (pGetDataValue)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pGetDataValue));
            ptr = GetProcAddress(hDll, "SetSpData");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find SetSpData function");
                return false;
            }
            SetSpData = (pSetSpData)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pSetSpData));

            ptr = GetProcAddress(hDll, "SetRoomParams");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find SetRoomParams function");
                return false;
            }
            SetRoomParams = (pSetRoomParams)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pSetRoomParams));

            ptr = GetProcAddress(hDll, "SetSpPosition");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find SetSpPosition function");
                return false;
            }
            SetSpPosition = (pSetSpPosition)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pSetSpPosition));

            ptr = GetProcAddress(hDll, "SetSpPositions");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find SetSpPositions function");
                return false;
            }
            SetSpPositions = (pSetSpPositions)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pSetSpPositions));

            ptr = GetProcAddress(hDll, "SetSpPositions3");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find SetSpPositions3 function");
                return false;
            }
            SetSpPositions3 = (pSetSpPositions3)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pSetSpPositions3));

            ptr = GetProcAddress(hDll, "SetSeatPosition");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find SetSeatPosition function");
                return false;
            }
            SetSeatPosition = (pSetSeatPosition)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pSetSeatPosition));

            ptr = GetProcAddress(hDll, "GetCompFR");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find CI_GetCompFR function");
                return false;
            }
            GetCompFR = (pGetCompFR)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pGetCompFR));

            ptr = GetProcAddress(hDll, "SetFreqs");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find SetFreqs function");
                return false;
            }
            SetFreqs = (pSetFreqs)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pSetFreqs));

            ptr = GetProcAddress(hDll, "Set4SeatPosition");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find Set4SeatPosition function");
                return false;
            }
            Set4SeatPosition = (pSet4SeatPosition)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pSet4SeatPosition));

            ptr = GetProcAddress(hDll, "GetCompFR4");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find GetCompFR4 function");
                return false;
            }
            GetCompFR4 = (pGetCompFR4)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pGetCompFR4));

            ptr = GetProcAddress(hDll, "GetCompFR1");
            if (ptr == IntPtr.Zero)
            {
                MessageBox.Show("Failed to find GetCompFR1 function");
                return false;
            }
            GetCompFR1 = (pGetCompFR1)Marshal.GetDelegateForFunctionPointer(ptr, typeof(pGetCompFR1));


            return true;
        }
        /// <summary>
        /// Sets the group-registered flag, then sets Gr1 through Gr21 for each true entry in
        /// bSlNum[0..20]. bSlNum must therefore have at least 21 elements. False entries leave the
        /// existing value untouched.
        /// </summary>
        private void GrBitSet(GrDat Groop, bool[] bSlNum)
        {
            // The registered flag is set even when every bSlNum entry is false.
            Groop.Gr = 1; //Group登録ON
            if (bSlNum[0]) Groop.Gr1 = 1;
            if (bSlNum[1]) Groop.Gr2 = 1;
            if (bSlNum[2]) Groop.Gr3 = 1;
            if (bSlNum[3]) Groop.Gr4 = 1;
            if (bSlNum[4]) Groop.Gr5 = 1;
            if (bSlNum[5]) Groop.Gr6 = 1;
            if (bSlNum[6]) Groop.Gr7 = 1;
            if (bSlNum[7]) Groop.Gr8 = 1;
            if (bSlNum[8]) Groop.Gr9 = 1;
            if (bSlNum[9]) Groop.Gr10 = 1;
            if (bSlNum[10]) Groop.Gr11 = 1;
            if (bSlNum[11]) Groop.Gr12 = 1;
            if (bSlNum[12]) Groop.Gr13 = 1;
            if (bSlNum[13]) Groop.Gr14 = 1;
            if (bSlNum[14]) Groop.Gr15 = 1;
            if (bSlNum[15]) Groop.Gr16 = 1;
            if (bSlNum[16]) Groop.Gr17 = 1;
            if (bSlNum[17]) Groop.Gr18 = 1;
            if (bSlNum[18]) Groop.Gr19 = 1;
            if (bSlNum[19]) Groop.Gr20 = 1;
            if (bSlNum[20]) Groop.Gr21 = 1;
        }

        /// <summary>
        /// Starts the coverage calculation on bgWorkerIso. If a run is already active, it cancels
        /// that run instead of starting a second one.
        /// </summary>
        void CalcCover()
        {
            // bDataISO is cleared as soon as a recalculation is requested, whether or not a new
            // run starts here.
            bDataISO = false;
            if (bgWorkerIso.IsBusy)
            {
                // The request is recorded in restartWorkerIso and cancellation is asked for. This
                // method does not call RunWorkerAsync in this case.
                restartWorkerIso = true;
                bgWorkerIso.CancelAsync();
            }
            else
            {
                // Checkbox and combo selections are copied into fields before the worker starts.
                // This lets the background thread read plain values instead of WinForms controls,
                // which belong to the UI thread.
                bFreq1 = chbFreq1.Checked;
                bFreq2 = chbFreq2.Checked;
                bFreq3 = chbFreq3.Checked;
                bFreq4 = chbFreq4.Checked;
                nFreqInd1 = cbFreq1.SelectedIndex;
                nFreqInd2 = cbFreq2.SelectedIndex;
                nFreqInd3 = cbFreq3.SelectedIndex;
                nFreqInd4 = cbFreq4.SelectedIndex;

                bgWorkerIso.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Chooses an enabled speaker as the coverage origin Sp0. It also stores the other enabled
        /// speakers' offsets from it, divided by m2Ft, in elements 1 and 2 of fX2 and fX3. X
        /// offsets have their sign flipped; Y offsets do not.
        /// </summary>
        void CalcCoords()   //カバレッジ用の原点座標とスピーカ相対座標の算出
        {
            // With one box, only the origin is set, and fX2 and fX3 are left unchanged. If neither
            // speaker 1 nor speaker 2 is checked, speaker 3 is taken without checking it.
            if (nBoxNum == 1)
            {
                if (chbSp1.Checked) { Sp0X = Sp1X; Sp0Y = Sp1Y; }
                else if (chbSp2.Checked) { Sp0X = Sp2X; Sp0Y = Sp2Y; }
                else { Sp0X = Sp3X; Sp0Y = Sp3Y; }
            }
            else if (nBoxNum == 2)
            {
                if (chbSp1.Checked)
                {
                    Sp0X = Sp1X;
                    Sp0Y = Sp1Y;
                    // For example, with Sp1X 4, Sp2X 10, Sp1Y 2 and Sp2Y 5, fX2[1] is -6 / m2Ft
                    // and fX2[2] is 3 / m2Ft.
                    if (chbSp2.Checked) { fX2[1] = -(Sp2X - Sp1X) / m2Ft; fX2[2] = (Sp2Y - Sp1Y) / m2Ft; }
                    else if (chbSp3.Checked) { fX2[1] = -(Sp3X - Sp1X) / m2Ft; fX2[2] = (Sp3Y - Sp1Y) / m2Ft; }
                } 
                else if(chbSp2.Checked)
                {
                    Sp0X = Sp2X;
                    Sp0Y = Sp2Y;
                    // Once speaker 1 is excluded, the second box is assumed to be speaker 3, so
                    // chbSp3 is not checked here.
                    fX2[1] = -(Sp3X - Sp2X) / m2Ft; fX2[2] = (Sp3Y - Sp2Y) / m2Ft; 
                }
            }
            else if (nBoxNum == 3)
            {
                // With three boxes, speaker 1 is always the origin. fX2 holds speaker 2's offset
                // and fX3 holds speaker 3's.
                Sp0X = Sp1X; Sp0Y = Sp1Y;
                fX2[1] = -(Sp2X - Sp1X) / m2Ft; fX2[2] = (Sp2Y - Sp1Y) / m2Ft;
                fX3[1] = -(Sp3X - Sp1X) / m2Ft; fX3[2] = (Sp3Y - Sp1Y) / m2Ft;
            }
        }
    }
}
