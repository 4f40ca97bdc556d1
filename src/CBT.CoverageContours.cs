/*
 * Computes, for each of up to four enabled frequency indices, how far the level from GetSPL4 stays
 * above a threshold along each angle of a one-degree fan, then smooths those radius curves.
 * CalcCoverBGW drives the work. It samples levels along up to four line segments with CalcPlaneSPL
 * and takes each frequency's threshold as the loudest level found there. It then builds the angle
 * list with CalcBoxAngs, searches a radius per angle and calls SmoothISO. The steps share form
 * fields: PlaneCoords and bDrawPL, SPLpl and MaxSPL, BoxAngles with nGrSt and nGrEnd, and R1, R1sm
 * and R1smMax. bIsoDataGood lets finished frequencies skip recomputation, and the search polls
 * bgWorkerIso for cancellation and reports progress through it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARVITIA
{
	public partial class CBT : System.Windows.Forms.Form
	{
		#region SPL Plots
		/// <summary>
		/// Returns true when every enabled frequency already has good data or every search
		/// completes, and false only when cancellation is seen mid-search. For each frequency the
		/// threshold z is the loudest plane level. The first angle finds its crossing with a coarse
		/// inward march and three fivefold refinements. Each later angle starts from the previous
		/// angle's radius.
		/// </summary>
		Boolean CalcCoverBGW()
		{
			Boolean bAllGood = true;
			// RW feeds the coarse step dDLen = RW / Fmin below, so a zero RW would make that step
			// zero.
			if (RW == 0)
			{
				CalcAutoSize();
			}

			// Only enabled frequencies count, so a disabled frequency with stale data does not
			// force recomputation.
			if (bFreq1 && !bIsoDataGood[0]) bAllGood = false;
			if (bFreq2 && !bIsoDataGood[1]) bAllGood = false;
			if (bFreq3 && !bIsoDataGood[2]) bAllGood = false;
			if (bFreq4 && !bIsoDataGood[3]) bAllGood = false;
			if (bAllGood) return true;

			SetSpData(SpData.IPValue);
			SetRoom();
			fX1[0] = 0; fX1[1] = 0; fX1[2] = 0;
			fX2[0] = 0; fX2[1] = 0; fX2[2] = 0;
			fX3[0] = 0; fX3[1] = 0; fX3[2] = 0;
			CalcCoords();
			SetSpPositions3(fX1, fX2, fX3);
			fXs[0] = 0;
			// MaxSPL holds one threshold per frequency index (21 of them) and is cleared so that
			// only this pass's plane levels set it.
			for (Int32 iFrIndex = 0; iFrIndex < 21; iFrIndex++)
				MaxSPL[iFrIndex] = 0;

			Single ft;
			for (Int32 iPL = 0; iPL < 4; iPL++)
			{
				// An all-zero coordinate row marks a plane that is skipped. Any nonzero coordinate
				// makes it drawn.
				if (PlaneCoords[iPL, 0] != 0 || PlaneCoords[iPL, 1] != 0 || PlaneCoords[iPL, 2] != 0 || PlaneCoords[iPL, 3] != 0)
					bDrawPL[iPL] = true;
				else bDrawPL[iPL] = false;

				if (bDrawPL[iPL])
				{
					// CalcPlaneSPL fills SPLpl[0..99, iPL, f] for each enabled frequency. The loop
					// keeps the loudest of those samples per frequency across all drawn planes.
					CalcPlaneSPL(iPL);
					for (Int32 iSY = 0; iSY < 100; iSY++)
					{
						for (Int32 iFrIndex = 0; iFrIndex < 21; iFrIndex++)
						{
							if (MaxSPL[iFrIndex] < SPLpl[iSY, iPL, iFrIndex])
							{
								MaxSPL[iFrIndex] = SPLpl[iSY, iPL, iFrIndex];
							}
						}
					}
 				}
			}
			// nAng is the number of one-degree angles and sets the row count of R1 and R1sm.
			nAng = CalcBoxAngs();

			// Both arrays are reallocated together when the angle count changes, which discards
			// earlier radii. Length of a [nAng, 4] array is nAng * 4, e.g. 140 angles give 560.
			if (R1 == null || R1sm == null)
			{
				R1 = new Single[nAng, 4];
				R1sm = new Single[nAng, 4];
			}
			else if (R1.Length != nAng * 4)
			{
				R1 = new Single[nAng, 4];
				R1sm = new Single[nAng, 4];
			}
 			Single y, z;
			Double ca, sa;
			Single dLen, dDLen, dDLen4;
			// ii is the angle count, used as the denominator of the progress percentage.
			Int32 ii = nGrEnd - nGrSt;
			for (Int32 iIso = 0; iIso < 4; iIso++)
			{
				if (!bIsoDataGood[iIso])
				{
					Int32 iFrIndex;
					if (iIso == 0)
					{
						if (!bFreq1) continue;
						iFrIndex = nFreqInd1;
					}
					else if (iIso == 1)
					{
						if (!bFreq2) continue;
						iFrIndex = nFreqInd2;
					}
					else if (iIso == 2)
					{
						if (!bFreq3) continue;
						iFrIndex = nFreqInd3;
					}
					else if (iIso == 3)
					{
						if (!bFreq4) continue;
						iFrIndex = nFreqInd4;
					}
					else iFrIndex = 0;

					if (iFrIndex >= 0)
					{
						// A zero threshold skips the search, and bIsoDataGood for this frequency
						// stays false.
						z = MaxSPL[iFrIndex];
						if (z != 0)
						{
							Int32 nAngInd = nGrSt;
							// The direction passed to GetSPL4 is the negated box angle in radians,
							// with both components divided by m2Ft like the plane coordinates in
							// CalcPlaneSPL.
							ft = -BoxAngles[nAngInd] * DegRad;
							ca = (Math.Cos(ft)) / m2Ft;
							sa = (Math.Sin(ft)) / m2Ft;
							// The march starts at y = Fmin and moves inward 4 * dDLen per call
							// until the nearest sample reaches z. For example, RW 20 and Fmin 40
							// give dDLen 0.5, so y goes 40, 38, 36 and so on.
							dDLen = RW / Fmin;
							if (nUnits == 2) dDLen *= m2Ft;
							dDLen4 = 4 * dDLen;
							y = Fmin;
							while (y > 0)
							{
								if (bgWorkerIso.CancellationPending)
								{
									return false;
								}
								// The loops below read Lev4[k] as the level k steps beyond y, with
								// the step given as the fifth argument.
								GetSPL4(y, ca, sa, CalcPoint, dDLen, Lev4, iFrIndex);
								if (Lev4[0] >= z) break;
								y -= dDLen4;
							}
							// Reached zero or stepped past it: sample again from the origin and start
							// counting from the loudest of the four samples, so a quiet point near
							// the source does not end the search early.
							if (y <= 0)
							{
								y = 0; GetSPL4(y, ca, sa, CalcPoint, dDLen, Lev4, iFrIndex);
								Int32 iMIND = 1;
								Single fMax = Lev4[0];
								for (Int32 ix = 1; ix < 4; ix++)
								{
									if (Lev4[ix] > fMax)
									{
										fMax = Lev4[ix];
										iMIND = ix;
									}
								}
								y = iMIND * dDLen;
								for (Int32 ix = iMIND; ix < 4; ix++)
								{
									if (Lev4[ix] <= z) break;
									y += dDLen;
								}
							}
							else
							{
								// This walks outward from the batch start and stops at the first
								// sample at or below z.
								for (Int32 ix = 0; ix < 4; ix++)
								{
									if (Lev4[ix] <= z) break;
									y += dDLen;
								}
							}
							// Stepping back one leaves y on the last sample above z. For example,
							// with y 38, step 0.5 and Lev4[2] the first at or below z, the walk
							// reaches 39 and the step back gives 38.5. A result below zero stores
							// a zero radius.
							y -= dDLen;
							if (y < 0)
							{
								R1[nAngInd, iIso] = 0;
							}
							else
							{
								// Three passes follow, each with a step one fifth of the last
								// (dDLen/5, /25, /125). Each samples one to four fine steps past
								// y, which covers the interior of the previous interval, then
								// steps back one.
								dLen = dDLen / 5;
								y += dLen;
								GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
								for (Int32 ix = 0; ix < 4; ix++)
								{
									if (Lev4[ix] <= z) break;
									y += dLen;
								}
								y -= dLen;

								dLen /= 5;
								y += dLen;
								GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
								for (Int32 ix = 0; ix < 4; ix++)
								{
									if (Lev4[ix] <= z) break;
									y += dLen;
								}
								y -= dLen;

								dLen /= 5;
								y += dLen;
								GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
								for (Int32 ix = 0; ix < 4; ix++)
								{
									if (Lev4[ix] <= z) break;
									y += dLen;
								}
								// The stored radius is 99% of the found distance, e.g. 38.62
								// becomes 38.2338.
								y -= dLen; R1[nAngInd, iIso] = y * 0.99F;
							}

							// iProgPP is the next 5% mark to report.
							Int32 iProgP = 0;
							Int32 iProgPP = 5;
							bgWorkerIso.ReportProgress(0);
							for (nAngInd = nGrSt + 1; nAngInd < nGrEnd; nAngInd++)
							{
								if (bgWorkerIso.CancellationPending)
								{
									return false;
								}

								// Integer percentage: with ii 180 and the eleventh angle, 1100 /
								// 180 = 6 exceeds 5, so 5 is reported and the mark becomes 10. At
								// most one mark is reported per angle.
								iProgP = 100 * (nAngInd - nGrSt) / ii;
								if (iProgP > iProgPP)
								{
									bgWorkerIso.ReportProgress(iProgPP);
									iProgPP = iProgPP + 5;
								}
								
								// Warm start from the previous angle's radius, floored at 4. This
								// also restarts away from the origin after a zero radius.
								if (y < 4) y = 4;
								ft = -BoxAngles[nAngInd] * DegRad;
								ca = (Math.Cos(ft)) / m2Ft;
								sa = (Math.Sin(ft)) / m2Ft;
								// Later angles begin at spacing dDLen/5 and refine three more
								// times, down to dDLen/625.
								dLen = dDLen / 5;
								dDLen4 = dLen * 4;
								GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
								// All four samples above z means the march goes outward until the
								// last one drops to z, capped at y below 10000. If only the first
								// is above, the crossing is inside this batch and no march runs.
								// If the first is at or below z, the crossing lies inside y, so
								// the samples are retaken from the origin.
								if (Lev4[0] > z)
								{
									if (Lev4[3] > z)
									{
										while (y < 10000)
										{
											GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
											if (Lev4[3] <= z) break;
											y += dDLen4;
										}
									}
								}
								else
								{
									// The spacing becomes y / 4, so a previous radius of 12
									// samples at 0, 3, 6 and 9.
									dLen = y / 4;
									y = 0; GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
								}
								// y is 0 only after the origin resample, because every other path
								// keeps y at least 4.
								if (y == 0)
								{
									Int32 iMIND = 1;
									Single fMax = Lev4[0];
									for (Int32 ix = 1; ix < 4; ix++)
									{
										if (Lev4[ix] > fMax)
										{
											fMax = Lev4[ix];
											iMIND = ix;
										}
									}
									// If even the loudest sample is below z, the radius is 0 and
									// refinement is skipped. The next angle then restarts from the
									// floor of 4.
									if (fMax < z)
									{
										R1[nAngInd, iIso] = 0; continue;
									}
									else
									{
										// iMIND starts at 1, so the walk never begins at the
										// origin sample itself.
										y = iMIND * dLen;
										for (Int32 ix = iMIND; ix < 4; ix++)
										{
											if (Lev4[ix] <= z) break;
											y += dLen;
										}
									}
								}
								else
								{
									for (Int32 ix = 0; ix < 4; ix++)
									{
										if (Lev4[ix] <= z) break;
										y += dLen;
									}
								}
								y -= dLen;

								dLen /= 5;
								y += dLen;
								GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
								for (Int32 ix = 0; ix < 4; ix++)
								{
									if (Lev4[ix] <= z) break;
									y += dLen;
								}
								y -= dLen;

								dLen /= 5;
								y += dLen;
								GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
								for (Int32 ix = 0; ix < 4; ix++)
								{
									if (Lev4[ix] <= z) break;
									y += dLen;
								}
								y -= dLen;

								dLen /= 5;
								y += dLen;
								GetSPL4(y, ca, sa, CalcPoint, dLen, Lev4, iFrIndex);
								for (Int32 ix = 0; ix < 4; ix++)
								{
									if (Lev4[ix] <= z) break;
									y += dLen;
								}
								y -= dLen; R1[nAngInd, iIso] = y * 0.99F;
							}
							// After the last angle, progress resets to 0, the frequency is marked
							// good and its curve smoothed. nSmIso records which nSm produced R1sm.
							bgWorkerIso.ReportProgress(0);
							bIsoDataGood[iIso] = true;
							SmoothISO(R1, R1sm, R1smMax, iIso);
							nSmIso = nSm;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Smooths column Ind of R over rows nGrSt to nGrEnd - 1 into Rsm and stores that column's
		/// maximum in RsmMax[Ind]. nSm picks the filter. Any value outside 0 to 4 leaves Rsm
		/// untouched and RsmMax[Ind] at 0. Modes 1 to 4 copy the first and last rows unchanged.
		/// Modes 3 and 4 use three-point means on the second and second-last rows, where the
		/// five-row window does not fit.
		/// </summary>
		void SmoothISO(Single[,] R, Single[,] Rsm, Single[] RsmMax, Int32 Ind)
		{
			RsmMax[Ind] = 0;
			if (nSm == 0)
			{
				for (Int32 i = nGrSt; i < nGrEnd; i++)
				{
					Rsm[i, Ind] = R[i, Ind];
					if (RsmMax[Ind] < Rsm[i, Ind])
						RsmMax[Ind] = Rsm[i, Ind];
				}
			}
			else if (nSm == 1)
			{
				Rsm[nGrSt, Ind] = R[nGrSt, Ind];
				if (RsmMax[Ind] < Rsm[nGrSt, Ind])
					RsmMax[Ind] = Rsm[nGrSt, Ind];

				Int32 m_NArrMin1 = nGrEnd - 1;
				for (Int32 i = nGrSt + 1; i < m_NArrMin1; i++)
				{
					// The weights 0.15, 0.7 and 0.15 sum to 1. For example, neighbours 10 and 10
					// around 20 give 3 + 14 = 17.
					Rsm[i, Ind] = 0.15F * (R[i - 1, Ind] + R[i + 1, Ind]) + 0.7F * R[i, Ind];
					if (RsmMax[Ind] < Rsm[i, Ind])
						RsmMax[Ind] = Rsm[i, Ind];
				}
				Rsm[nGrEnd - 1, Ind] = R[nGrEnd - 1, Ind];
				if (RsmMax[Ind] < Rsm[nGrEnd - 1, Ind])
					RsmMax[Ind] = Rsm[nGrEnd - 1, Ind];
			}
			else if (nSm == 2)
			{
				Rsm[nGrSt, Ind] = R[nGrSt, Ind];
				if (RsmMax[Ind] < Rsm[nGrSt, Ind])
					RsmMax[Ind] = Rsm[nGrSt, Ind];


				Int32 m_NArrMin1 = nGrEnd - 1;
				for (Int32 i = nGrSt + 1; i < m_NArrMin1; i++)
				{
					// Equal three-point mean.
					Rsm[i, Ind] = (R[i - 1, Ind] + R[i, Ind] + R[i + 1, Ind]) / 3;
					if (RsmMax[Ind] < Rsm[i, Ind])
						RsmMax[Ind] = Rsm[i, Ind];
				}
				Rsm[nGrEnd - 1, Ind] = R[nGrEnd - 1, Ind];
				if (RsmMax[Ind] < Rsm[nGrEnd - 1, Ind])
					RsmMax[Ind] = Rsm[nGrEnd - 1, Ind];
			}
			else if (nSm == 3)
			{
				Rsm[nGrSt, Ind] = R[nGrSt, Ind];
				Rsm[nGrSt + 1, Ind] = (R[nGrSt, Ind] + R[nGrSt + 1, Ind] + R[nGrSt + 2, Ind]) / 3;
				if (RsmMax[Ind] < Rsm[nGrSt, Ind])
					RsmMax[Ind] = Rsm[nGrSt, Ind];
				if (RsmMax[Ind] < Rsm[nGrSt + 1, Ind])
					RsmMax[Ind] = Rsm[nGrSt + 1, Ind];


				Int32 m_NArrMin1 = nGrEnd - 2;
				for (Int32 i = nGrSt + 2; i < m_NArrMin1; i++)
				{
					// The weights 1/8, 1/4, 1/4, 1/4 and 1/8 sum to 1. A lone 10 among zeros
					// becomes 2.5 on its row and its two neighbours, and 1.25 two rows away.
					Rsm[i, Ind] = (R[i - 1, Ind] + R[i, Ind] + R[i + 1, Ind]) / 4 + (R[i - 2, Ind] + R[i + 2, Ind]) / 8;
					if (RsmMax[Ind] < Rsm[i, Ind])
						RsmMax[Ind] = Rsm[i, Ind];
				}
				Rsm[nGrEnd - 2, Ind] = (R[nGrEnd - 1, Ind] + R[nGrEnd - 2, Ind] + R[nGrEnd - 3, Ind]) / 3;
				Rsm[nGrEnd - 1, Ind] = R[nGrEnd - 1, Ind];
				if (RsmMax[Ind] < Rsm[nGrEnd - 2, Ind])
					RsmMax[Ind] = Rsm[nGrEnd - 2, Ind];
				if (RsmMax[Ind] < Rsm[nGrEnd - 1, Ind])
					RsmMax[Ind] = Rsm[nGrEnd - 1, Ind];
			}
			else if (nSm == 4)
			{
				Rsm[nGrSt, Ind] = R[nGrSt, Ind];
				Rsm[nGrSt + 1, Ind] = (R[nGrSt, Ind] + R[nGrSt + 1, Ind] + R[nGrSt + 2, Ind]) / 3;
				if (RsmMax[Ind] < Rsm[nGrSt, Ind])
					RsmMax[Ind] = Rsm[nGrSt, Ind];
				if (RsmMax[Ind] < Rsm[nGrSt + 1, Ind])
					RsmMax[Ind] = Rsm[nGrSt + 1, Ind];


				Int32 m_NArrMin1 = nGrEnd - 2;
				for (Int32 i = nGrSt + 2; i < m_NArrMin1; i++)
				{
					// Equal five-point mean.
					Rsm[i, Ind] = (R[i - 2, Ind] + R[i - 1, Ind] + R[i, Ind] + R[i + 1, Ind] + R[i + 2, Ind]) / 5;
					if (RsmMax[Ind] < Rsm[i, Ind])
						RsmMax[Ind] = Rsm[i, Ind];
				}
				Rsm[nGrEnd - 2, Ind] = (R[nGrEnd - 1, Ind] + R[nGrEnd - 2, Ind] + R[nGrEnd - 3, Ind]) / 3;
				Rsm[nGrEnd - 1, Ind] = R[nGrEnd - 1, Ind];
				if (RsmMax[Ind] < Rsm[nGrEnd - 1, Ind])
					RsmMax[Ind] = Rsm[nGrEnd - 1, Ind];
				if (RsmMax[Ind] < Rsm[nGrEnd - 2, Ind])
					RsmMax[Ind] = Rsm[nGrEnd - 2, Ind];
			}
		}
		#endregion

		#region Plane Calculations
		/// <summary>
		/// Computes the level at one point and writes only the first output of GetCompFR1 into
		/// LevSPL[iFr]. A plane whose two x coordinates match returns with LevSPL untouched. X0 and
		/// Y0 are read, not set; the other two overloads set them. The x offset is negated and both
		/// are divided by m2Ft.
		/// </summary>
		void CalcPlaneSPL(Int32 nPl, PointF pnt, Single[] LevSPL, Int32 iFr)
		{
			if (PlaneCoords[nPl, 0] == PlaneCoords[nPl, 1]) return;
			fXs[0] = 0;
			fXs[1] = -(pnt.X - X0) / m2Ft;
			fXs[2] = ((pnt.Y - Y0)) / m2Ft;
			SetSeatPosition(fXs);
			LevSPL[iFr] = 0;
			Pha[iFr] = 0;
			Single bl1, bl2, bl3;
			bl1 = bl2 = bl3 = 0;
			SetFreqs(iFr);
			GetCompFR1(1, iFr, out bl1, out bl2, out bl3);
			LevSPL[iFr] = bl1;
		}

		/// <summary>
		/// Samples 100 evenly spaced points along plane nPl, from (PlaneCoords[nPl,0], [nPl,2]) to
		/// ([nPl,1], [nPl,3]), into SPLpl for one frequency, four points per GetCompFR4 call. The
		/// origin is speaker 1, 2 or 3, whichever is the first one checked.
		/// </summary>
		void CalcPlaneSPL(Int32 nPl, Int32 iFr)
		{
			Single ia, ib, fStep;
			ia = ib = fStep = 0;
			Single t, t1;
			Boolean bXSame = false;

			fXs[0] = 0;

			if (chbSp1.Checked)
			{
				X0 = Sp1X;
				Y0 = Sp1Y;
			}
			else if (chbSp2.Checked)
			{
				X0 = Sp2X;
				Y0 = Sp2Y;
			}
			else
			{
				X0 = Sp3X;
				Y0 = Sp3Y;
			}

			if (PlaneCoords[nPl, 0] == PlaneCoords[nPl, 1])
			{
				if (PlaneCoords[nPl, 3] == PlaneCoords[nPl, 2]) return;
				bXSame = true;
				// Dividing by 99 puts sample 0 and sample 99 on the endpoints. For example, y from
				// 0 to 9.9 gives a step of 0.1.
				fStep = (PlaneCoords[nPl, 3] - PlaneCoords[nPl, 2]) / 99;
				t = PlaneCoords[nPl, 0];
				fXs1[1] = -(t - X0) / m2Ft;
				fXs2[1] = -(t - X0) / m2Ft;
				fXs3[1] = -(t - X0) / m2Ft;
				fXs4[1] = -(t - X0) / m2Ft;
			}
			else
			{
				// The line through both endpoints, with ib solved at the end point. The x
				// coordinates differ on this path, so the division is defined.
				ia = (PlaneCoords[nPl, 3] - PlaneCoords[nPl, 2]) / (PlaneCoords[nPl, 1] - PlaneCoords[nPl, 0]);
				ib = PlaneCoords[nPl, 3] - ia * PlaneCoords[nPl, 1];
				fStep = (PlaneCoords[nPl, 1] - PlaneCoords[nPl, 0]) / 99;
			}

			SetFreqs(iFr);

			// Runs 25 batches of four consecutive samples, x to x + 3. The last batch ends at
			// index 99.
			for (Int32 x = 0; x < 100; x += 4)
			{
				if (bXSame)
				{
					t1 = PlaneCoords[nPl, 2] + fStep * x;
					fXs1[2] = (t1 - Y0) / m2Ft;
					// On a vertical segment only y changes, so points two to four are each one
					// step beyond the previous one.
					fXs2[2] = fXs1[2] + fStep / m2Ft;
					fXs3[2] = fXs2[2] + fStep / m2Ft;
					fXs4[2] = fXs3[2] + fStep / m2Ft;
				}
				else
				{
					t = PlaneCoords[nPl, 0] + fStep * x;
					t1 = ia * t + ib;
					fXs1[1] = -(t - X0) / m2Ft;
					fXs1[2] = (t1 - Y0) / m2Ft;
					t = PlaneCoords[nPl, 0] + fStep * (x + 1);
					t1 = ia * t + ib;
					fXs2[1] = -(t - X0) / m2Ft;
					fXs2[2] = (t1 - Y0) / m2Ft;
					t = PlaneCoords[nPl, 0] + fStep * (x + 2);
					t1 = ia * t + ib;
					fXs3[1] = -(t - X0) / m2Ft;
					fXs3[2] = (t1 - Y0) / m2Ft;
					t = PlaneCoords[nPl, 0] + fStep * (x + 3);
					t1 = ia * t + ib;
					fXs4[1] = -(t - X0) / m2Ft;
					fXs4[2] = (t1 - Y0) / m2Ft;
				}
				Set4SeatPosition(fXs1, fXs2, fXs3, fXs4);
				Lev4[0] = 0;
				Lev4[1] = 0;
				Lev4[2] = 0;
				Lev4[3] = 0;
				Pha[iFr] = 0;
				ArrTime[0] = 0; ArrTime[1] = 0; ArrTime[2] = 0; ArrTime[3] = 0;
				GetCompFR4(1, iFr, Lev4, Pha, ArrTime, 1);
				SPLpl[x, nPl, iFr] = Lev4[0];
				SPLpl[x + 1, nPl, iFr] = Lev4[1];
				SPLpl[x + 2, nPl, iFr] = Lev4[2];
				SPLpl[x + 3, nPl, iFr] = Lev4[3];
			}
		}

		/// <summary>
		/// Uses the same segment sampling as the overload above. Each batch of four points is
		/// evaluated for every enabled frequency with a valid index, so one call fills SPLpl for
		/// all frequencies CalcCoverBGW uses.
		/// </summary>
		void CalcPlaneSPL(Int32 nPl)
		{
			Single ia, ib, fStep;
			ia = ib = fStep = 0;
			fXs[0] = 0;

			if (chbSp1.Checked)
			{
				X0 = Sp1X;
				Y0 = Sp1Y;
			}
			else if (chbSp2.Checked)
			{
				X0 = Sp2X;
				Y0 = Sp2Y;
			}
			else
			{
				X0 = Sp3X;
				Y0 = Sp3Y;
			}

			Single t1;
			Boolean bXSame = false;
			Single t;
			Int32 y,z;

			if (PlaneCoords[nPl, 0] == PlaneCoords[nPl, 1])
			{
				if (PlaneCoords[nPl, 3] == PlaneCoords[nPl, 2]) return;
				bXSame = true;
				fStep = (PlaneCoords[nPl, 3] - PlaneCoords[nPl, 2]) / 99;
				t = PlaneCoords[nPl, 0];
				fXs1[1] = -(t - X0) / m2Ft;
				fXs2[1] = -(t - X0) / m2Ft;
				fXs3[1] = -(t - X0) / m2Ft;
				fXs4[1] = -(t - X0) / m2Ft;
			}
			else
			{
				ia = (PlaneCoords[nPl, 3] - PlaneCoords[nPl, 2]) / (PlaneCoords[nPl, 1] - PlaneCoords[nPl, 0]);
				ib = PlaneCoords[nPl, 3] - ia * PlaneCoords[nPl, 1];
				fStep = (PlaneCoords[nPl, 1] - PlaneCoords[nPl, 0]) / 99;
			}

			for (Int32 x = 0; x < 100; x += 4)
			{
				if (bXSame)
				{
					t1 = PlaneCoords[nPl, 2] + fStep * x;
					fXs1[2] = (t1 - Y0) / m2Ft;
					fXs2[2] = fXs1[2] + fStep / m2Ft;
					fXs3[2] = fXs2[2] + fStep / m2Ft;
					fXs4[2] = fXs3[2] + fStep / m2Ft;
				}
				else
				{
					t = PlaneCoords[nPl, 0] + fStep * x;
					t1 = ia * t + ib;
					fXs1[1] = -(t - X0) / m2Ft;
					fXs1[2] = (t1 - Y0) / m2Ft;
					t = PlaneCoords[nPl, 0] + fStep * (x + 1);
					t1 = ia * t + ib;
					fXs2[1] = -(t - X0) / m2Ft;
					fXs2[2] = (t1 - Y0) / m2Ft;
					t = PlaneCoords[nPl, 0] + fStep * (x + 2);
					t1 = ia * t + ib;
					fXs3[1] = -(t - X0) / m2Ft;
					fXs3[2] = (t1 - Y0) / m2Ft;
					t = PlaneCoords[nPl, 0] + fStep * (x + 3);
					t1 = ia * t + ib;
					fXs4[1] = -(t - X0) / m2Ft;
					fXs4[2] = (t1 - Y0) / m2Ft;
				}
				Set4SeatPosition(fXs1, fXs2, fXs3, fXs4);
				Lev4[0] = 0;
				Lev4[1] = 0;
				Lev4[2] = 0;
				Lev4[3] = 0;
				for (y = 0; y < 21; y++)
				{
					Pha[y] = 0;
				}

				if (bFreq1)
				{
					// A negative frequency index is skipped, and its SPLpl entries keep their old
					// values.
					z = nFreqInd1;
					if (z >= 0)
					{
						SetFreqs(z);
						ArrTime[0] = 0; ArrTime[1] = 0; ArrTime[2] = 0; ArrTime[3] = 0;
						SetFreqs(z);
						GetCompFR4(1, z, Lev4, Pha, ArrTime, 1);
						SPLpl[x, nPl, z] = Lev4[0];
						SPLpl[x + 1, nPl, z] = Lev4[1];
						SPLpl[x + 2, nPl, z] = Lev4[2];
						SPLpl[x + 3, nPl, z] = Lev4[3];
					}
				}

				if (bFreq2)
				{
					z = nFreqInd2;
					if (z >= 0)
					{
						ArrTime[0] = 0; ArrTime[1] = 0; ArrTime[2] = 0; ArrTime[3] = 0;
						SetFreqs(z);
						GetCompFR4(1, z, Lev4, Pha, ArrTime, 1);
						SPLpl[x, nPl, z] = Lev4[0];
						SPLpl[x + 1, nPl, z] = Lev4[1];
						SPLpl[x + 2, nPl, z] = Lev4[2];
						SPLpl[x + 3, nPl, z] = Lev4[3];
					}
				}

				if (bFreq3)
				{
					z = nFreqInd3;
					if (z >= 0)
					{
						ArrTime[0] = 0; ArrTime[1] = 0; ArrTime[2] = 0; ArrTime[3] = 0;
						SetFreqs(z);
						GetCompFR4(1, z, Lev4, Pha, ArrTime, 1);
						SPLpl[x, nPl, z] = Lev4[0];
						SPLpl[x + 1, nPl, z] = Lev4[1];
						SPLpl[x + 2, nPl, z] = Lev4[2];
						SPLpl[x + 3, nPl, z] = Lev4[3];
					}
				}

				if (bFreq4)
				{
					z = nFreqInd4;
					if (z >= 0)
					{
						ArrTime[0] = 0; ArrTime[1] = 0; ArrTime[2] = 0; ArrTime[3] = 0;
						SetFreqs(z);
						GetCompFR4(1, z, Lev4, Pha, ArrTime, 1);
						SPLpl[x, nPl, z] = Lev4[0];
						SPLpl[x + 1, nPl, z] = Lev4[1];
						SPLpl[x + 2, nPl, z] = Lev4[2];
						SPLpl[x + 3, nPl, z] = Lev4[3];
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Builds BoxAngles as a run of one-degree angles and returns the count, with nGrSt 0 and
		/// nGrEnd equal to the count. It returns 0, leaving BoxAngles unchanged, when no plane is
		/// drawn. The span covers the drawn planes' endpoints as seen from a reference point,
		/// widened by 30 degrees each side. It is then clipped by the directions of two chosen
		/// planes.
		/// </summary>
		private Int32 CalcBoxAngs()
		{
			Int32 nTotUsed = 0;
			for (Int32 i = 0; i < 4; i++)
			{
				if (bDrawPL[i]) nTotUsed++;
			}
			if (nTotUsed == 0) return 0;

			Single fX, fY;
			// nBoxSel1, nBoxSel2 and nBoxSel3 are 1-based selections.
			BoxTypes bt = Box_type1[nBoxSel1 - 1];
			SetCalcPoints(bt, 0);
			if (chbSp2.Checked)
			{
				bt = Box_type2[nBoxSel2 - 1];
				SetCalcPoints(bt, 1);
			}
			if (chbSp3.Checked)
			{
				bt = Box_type3[nBoxSel3 - 1];
				SetCalcPoints(bt, 2);
			}

			// The reference point defaults to speaker 1 plus its first calc point. With nBoxNum 1,
			// the first checked of speakers 2 and 3 replaces it. With nBoxNum 2, it is the
			// midpoint of two checked speakers.
			fX = Sp1X + CalcPoint[0].X;
			fY = Sp1Y + CalcPoint[0].Y;
			if (nBoxNum == 1)
			{
				if (chbSp2.Checked)
				{
					fX = Sp2X + CalcPoint[0].X;
					fY = Sp2Y + CalcPoint[0].Y;
				}
				else if (chbSp3.Checked)
				{
					fX = Sp3X + CalcPoint[0].X;
					fY = Sp3Y + CalcPoint[0].Y;
				}
			}
			else if (nBoxNum == 2)
			{
				if (chbSp1.Checked)
				{
					if (chbSp2.Checked)
					{
						fX = (Sp1X + CalcPoint[0].X +
							Sp2X + CalcPoint[1].X) / 2;
						fY = (Sp1Y + CalcPoint[0].Y +
							Sp2Y + CalcPoint[1].Y) / 2;
					}
					else if (chbSp3.Checked)
					{
						fX = (Sp1X + CalcPoint[0].X +
							Sp3X + CalcPoint[2].X) / 2;
						fY = (Sp1Y + CalcPoint[0].Y +
							Sp3Y + CalcPoint[2].Y) / 2;
					}
				}
				else
				{
					fX = (Sp2X + CalcPoint[1].X +
						Sp3X + CalcPoint[2].X) / 2;
					fY = (Sp2Y + CalcPoint[1].Y +
						Sp3Y + CalcPoint[2].Y) / 2;
				}
			}
			Single x0, y0, x1, y1, a1, b1, a2, b2;
			Single xx, yy;
			x0 = y0 = x1 = y1 = a1 = b1 = a2 = b2 = 0;
			xx = fX; yy = fY;
			if (nTotUsed == 1)
			{
				for (Int32 i = 0; i < 4; i++)
				{
					if (bDrawPL[i])
					{
						x0 = PlaneCoords[i, 0];
						x1 = PlaneCoords[i, 1];
						y0 = PlaneCoords[i, 2];
						y1 = PlaneCoords[i, 3];
						break;
					}
				}
				// The y difference is reversed (reference minus endpoint), so angles grow against
				// the y axis. a1 points at the segment's end and b1 at its start, in degrees.
				a1 = (Single)(Math.Atan2(fY - y1, x1 - fX) / DegRad);
				b1 = (Single)(Math.Atan2(yy - y0, x0 - xx) / DegRad);
			}
			else
			{
				Boolean bFirst = true;
				for (Int32 i = 0; i < 4; i++)
				{
					if (bDrawPL[i])
					{
						x0 = PlaneCoords[i, 0];
						x1 = PlaneCoords[i, 1];
						y0 = PlaneCoords[i, 2];
						y1 = PlaneCoords[i, 3];
						a2 = (Single)(Math.Atan2(fY - y1, x1 - fX) / DegRad);
						b2 = (Single)(Math.Atan2(yy - y0, x0 - xx) / DegRad);
						if (bFirst)
						{
							a1 = a2; b1 = b2; bFirst = false;
						}
						else
						{
							// Across several planes, the smallest end angle and the largest start
							// angle are kept, so the span covers them all.
							if (a1 > a2) a1 = a2;
							if (b1 < b2) b1 = b2;
						}
					}
				}
			}

			Single z1 = a1 - 30;
			Single z2 = b1 + 30;
			nHstPl = 0;
			Single maxy = 0;
			Double dMNS1 = 10, dMNS2 = -10;
			Double mns1, mns2;
			for (Int32 i = 0; i < 4; i++)
			{
				if (bDrawPL[i])
				{
					// nHstPl takes the plane with the smallest negated endpoint angle and nHendPl
					// the one with the largest. The starting values of 10 and -10 lie outside
					// atan2's range of ±π, so the first drawn plane always sets both.
					mns1 = -Math.Atan2(PlaneCoords[i, 2] - fY, PlaneCoords[i, 0] - fX);
					mns2 = -Math.Atan2(PlaneCoords[i, 3] - fY, PlaneCoords[i, 1] - fX);

					if (dMNS1 > mns1)
					{
						dMNS1 = mns1; nHstPl = i;
					}
					if (dMNS1 > mns2)
					{
						dMNS1 = mns2; nHstPl = i;
					}
					if (dMNS2 < mns1)
					{
						dMNS2 = mns1; nHendPl = i;
					}
					if (dMNS2 < mns2)
					{
						dMNS2 = mns2; nHendPl = i;
					}
					// This test runs after the angle tests in the same iteration. A plane whose
					// end y exceeds the running maximum, or ties it with an equal or larger end x,
					// becomes nHstPl instead.
					if (maxy < PlaneCoords[i, 3])
					{
						maxy = PlaneCoords[i, 3];
						nHstPl = i;
					}
					else if (maxy == PlaneCoords[i, 3] && PlaneCoords[i, 1] >= PlaneCoords[nHstPl, 1])
						nHstPl = i;
				}
			}
			PointF y1p = new PointF(PlaneCoords[nHendPl, 0], PlaneCoords[nHendPl, 2]);
			PointF y2p = new PointF(PlaneCoords[nHendPl, 1], PlaneCoords[nHendPl, 3]);
			// xx and yy are reused as the direction, in degrees, of the nHendPl and nHstPl
			// segments.
			xx = (Single)(Math.Atan2(y2p.Y - y1p.Y, y2p.X - y1p.X) / DegRad);
			y1p = new PointF(PlaneCoords[nHstPl, 0], PlaneCoords[nHstPl, 2]);
			y2p = new PointF(PlaneCoords[nHstPl, 1], PlaneCoords[nHstPl, 3]);
			yy = (Single)(Math.Atan2(y2p.Y - y1p.Y, y2p.X - y1p.X) / DegRad);
			Single zm1, zm2;
			zm1 = zm2 = 0;
			// For example, a1 40, b1 120, xx 0 and yy 0 give z1 10 and z2 150. Both are inside the
			// limits 5 and 175, so the angles run from 10 to 149.
			if (z1 < -(yy - 5)) zm1 = -yy + 5; else zm1 = z1;
			if (z2 > 180 - (xx + 5)) zm2 = 180 - xx - 5; else zm2 = z2;
			// The count is the absolute difference, and the angles always ascend from (Int32)zm1.
			Int32 h = (Int32)(zm2) - (Int32)(zm1);
			if (h < 0) h = -h;
			BoxAngles = new Single[h];
			BoxAngles[0] = (Int32)zm1;
			for (Int32 z = 1; z < h; z++) BoxAngles[z] = BoxAngles[z - 1] + 1;
			nGrSt = 0;
			nGrEnd = h;
			return h;
		}

		/// <summary>
		/// Passes Humid and Temp by reference to SetRoomParams and always returns true.
		/// </summary>
		private Boolean SetRoom()
		{
			SetRoomParams(ref Humid, ref Temp);
			return true;
		}
	}
}
