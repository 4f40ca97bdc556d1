/*
 * Builds polar-response outlines in plan view and prepares the calculation grid. SmoothSPLGr
 * optionally smooths one frequency column through SmoothSPL, which also raises the shared MaxSPL
 * peak. It then turns each angle's level drop below that peak into a point pushed back from the
 * plane line toward the speaker, and intersects speaker rays at the plane's edge angles with lines
 * offset by 3, 6 and 9 level units, using LineSLineS. StartCalc calls SetMeshArr to size and
 * allocate the grids, then starts or restarts the background calculation through CalcLevelsDLL.
 * The two radio-button handlers re-smooth cached data when the smoothing mode has changed since it
 * was last applied, then redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARVITIA
{
	public partial class CBT : System.Windows.Forms.Form
	{

		/// <summary>
		/// nPl indexes the per-plane arrays and must be 0..3, the size of PntPl. Ind picks the
		/// frequency slot (nFreqInd1..4) and the PntsPl1..4 array that receives the outline.
		/// </summary>
		private void SmoothSPLGr(int nPl, int Ind)
		{

			PointF PntNew = new PointF();
			PointF Pnt1 = new PointF();
			PointF Pnt2 = new PointF();
			float t;
			double u1, r;
			float y, a, a1;
			double u2;
			int iF, i;
			PointF p0 = new PointF();
			PointF pnt1 = new PointF();
			PointF[] PntPl = new PointF[4];
			PointF[] PntPlSp = new PointF[4];
			PointF Pnt3 = new PointF();

			if (bgWorkerSPL.CancellationPending) return;
			// A plane without a valid angle range produces no outline, and the stored points keep
			// their previous values.
			if (nAngS[nPl] == -1 || nAngE[nPl] == -1) return;

			PntPl[nPl].X = PlaneCoords[nPl,0]; PntPl[nPl].Y = PlaneCoords[nPl,2];
			PntPlSp[nPl].X = PlaneCoords[nPl,1]; PntPlSp[nPl].Y = PlaneCoords[nPl,3];
			// y converts one level unit into drawing length, so a drop of t units maps to t*y.
			y = Zoom*ZoomN[nPl];
			// When the slot's frequency index is negative, iF falls back to 0 and no smoothing
			// runs for this call.
			if (Ind == 0 && nFreqInd1 >= 0)
			{
				iF = nFreqInd1;
				if (nSm > 0) SmoothSPL(SPLpl0[nPl],SPLsm[nPl],iF,nAngE[nPl]-nAngS[nPl]+1);
			}
			else if (Ind == 1 && nFreqInd2 >= 0)
			{
				iF = nFreqInd2;
				if (nSm > 0) SmoothSPL(SPLpl0[nPl],SPLsm[nPl],iF,nAngE[nPl]-nAngS[nPl]+1);
			}
			else if (Ind == 2 && nFreqInd3 >= 0)
			{
				iF = nFreqInd3;
				if (nSm > 0) SmoothSPL(SPLpl0[nPl],SPLsm[nPl],iF,nAngE[nPl]-nAngS[nPl]+1);
			}
			else if (Ind == 3 && nFreqInd4 >= 0)
			{
				iF = nFreqInd4;
				if (nSm > 0) SmoothSPL(SPLpl0[nPl],SPLsm[nPl],iF,nAngE[nPl]-nAngS[nPl]+1);
			}
			else iF = 0;
			// Read after SmoothSPL, because smoothing can raise MaxSPL[iF].
			a = MaxSPL[iF];

			// Speaker 1 takes precedence over 2, and 2 over 3; speaker 3 is used when neither box
			// is checked.
			float spX, spY;
			if (chbSp1.Checked) { spX = Sp1X; spY = Sp1Y; }
			else if (chbSp2.Checked) { spX = Sp2X; spY = Sp2Y; }
			else { spX = Sp3X; spY = Sp3Y; }

			// With nUnits == 1 the CalcPoint offset is multiplied by m2Ft before it is added to
			// the speaker position.
			if (nUnits == 1)
			{
				p0.X = spX + CalcPoint[0].X*m2Ft; p0.Y = spY + CalcPoint[0].Y*m2Ft;
			}
			else { p0.X = spX + CalcPoint[0].X; p0.Y = spY + CalcPoint[0].Y; }
			// Save center point in p0
			if (nBoxNum == 1) // Sum
			{
				// In sum mode the clamp point is the midpoint of two checked speakers plus their
				// averaged offsets. The pair is 1+2, then 1+3, otherwise 2+3.
				if (nUnits == 1)
				{
					if (chbSp1.Checked)
					{
						if (chbSp2.Checked)
						{
							p0.X = (Sp1X+Sp2X)/2+(CalcPoint[0].X+CalcPoint[1].X)*m2Ft/2;
							p0.Y = (Sp1Y+Sp2Y)/2+(CalcPoint[0].Y+CalcPoint[1].Y)*m2Ft/2;
						}
						else 
						{
							p0.X = (Sp1X+Sp3X)/2+(CalcPoint[0].X+CalcPoint[2].X)*m2Ft/2;
							p0.Y = (Sp1Y+Sp3Y)/2+(CalcPoint[0].Y+CalcPoint[2].Y)*m2Ft/2;
						}
					}
					else 
					{
						p0.X = (Sp2X+Sp3X)/2+(CalcPoint[1].X+CalcPoint[2].X)*m2Ft/2;
						p0.Y = (Sp2Y+Sp3Y)/2+(CalcPoint[1].Y+CalcPoint[2].Y)*m2Ft/2;
					}
				}
				else
				{
					if (chbSp1.Checked)
					{
						if (chbSp2.Checked)
						{
							p0.X = (Sp1X+Sp2X)/2+(CalcPoint[0].X+CalcPoint[1].X)/2;
							p0.Y = (Sp1Y+Sp2Y)/2+(CalcPoint[0].Y+CalcPoint[1].Y)/2;
						}
						else 
						{
							p0.X = (Sp1X+Sp3X)/2+(CalcPoint[0].X+CalcPoint[2].X)/2;
							p0.Y = (Sp1Y+Sp3Y)/2+(CalcPoint[0].Y+CalcPoint[2].Y)/2;
						}
					}
					else 
					{
                        p0.X = (Sp2X + Sp3X) / 2 + (CalcPoint[1].X + CalcPoint[2].X) / 2;
                        p0.Y = (Sp2Y + Sp3Y) / 2 + (CalcPoint[1].Y + CalcPoint[2].Y) / 2;
					}
				}
			} // Sum
			// Per-angle arrays are indexed from 0 at nAngS, while BoxAngles uses the absolute
			// angle index i.
			for (i = nAngS[nPl]; i <= nAngE[nPl]; i++) 
			{
				if (bgWorkerSPL.CancellationPending) return;
				// Smooth SPL
				// iF - Freq inx 
				if (nSm == 0) t = a-SPLpl0[nPl][i-nAngS[nPl],iF];
				else t = a-SPLsm[nPl][i-nAngS[nPl],iF]; 
				// Example: a = 100, level 94 and y = 2 give t = 6 and u1 = 12 drawing units behind
				// the plane.
				u1 = t*y;  // Lin Distance
				Pnt1 = PntsDr[nPl][i-nAngS[nPl]];
				a1 = BoxAngles[i]*DegRad;
				// Dividing by sin(angle + PlAng) turns the perpendicular depth u1 into a length
				// along the ray. As the sum nears zero, r grows without bound.
				r = u1/Math.Sin(a1+PlAng[nPl]);
				PntNew.X = (float) (Pnt1.X - r*Math.Cos(a1));
				PntNew.Y = (float) (Pnt1.Y + r*Math.Sin(a1));
				// A point that would land beyond the clamp point is pulled in to it, so the
				// outline never passes the source.
				if ( Distance(PntsDr[nPl][i-nAngS[nPl]], p0) < Distance(PntsDr[nPl][i-nAngS[nPl]],PntNew)) PntNew = p0;
				// Angles that point behind the plane's tilt are also collapsed onto the clamp
				// point.
				if (-(BoxAngles[i]*DegRad) > PlAng[nPl]) PntNew = p0;
				if (Ind == 0) PntsPl1[nPl][i-nAngS[nPl]] = PntNew;
				else if (Ind == 1) PntsPl2[nPl][i-nAngS[nPl]] = PntNew;
				else if (Ind == 2) PntsPl3[nPl][i-nAngS[nPl]] = PntNew;
				else if (Ind == 3) PntsPl4[nPl][i-nAngS[nPl]] = PntNew;
			}
			// The corner point between this plane and the previous one uses the corner level
			// SPLplCr. Its ray runs from PntsDrCr toward the speaker point, not along BoxAngles.
			if (nPl > 0 && bCr[nPl-1]) 	// Corner points
			{ 
			t = a-SPLplCr[nPl-1,iF];
			u1 = t*y; 

				float cpX, cpY;
				if (nAngE[nPl] < nAng-1)
				{
					if (nUnits == 1)
					{
						cpX = spX + CalcPoint[0].X*m2Ft; cpY = spY + CalcPoint[0].Y*m2Ft;
					}
					else { cpX = spX + CalcPoint[0].X; cpY = spY + CalcPoint[0].Y;}
					// A vertical ray is handled separately, because atan would divide by zero.
					if (PntsDrCr[nPl-1].X == cpX) a1 = 90*DegRad;
					else a1 = (float) Math.Atan((cpY-PntsDrCr[nPl-1].Y)/(PntsDrCr[nPl-1].X-cpX));
				}
				else
				{
					if (nUnits == 1)
					{
						cpX = spX + CalcPoint[0].X*m2Ft; cpY = spY + CalcPoint[0].Y*m2Ft;
					}
					else
					{
						cpX = spX + CalcPoint[0].X; cpY = spY + CalcPoint[0].Y;
					}
					if (PntsDrCr[nPl-1].X == cpX) a1 = 90*DegRad;
					else a1 = (float) Math.Atan((cpY-PntsDrCr[nPl-1].Y)/(PntsDrCr[nPl-1].X-cpX));
				}
				r = (float)(u1/Math.Sin(a1+PlAng[nPl]));
				PntsCr[nPl-1,Ind].X = (float)(PntsDrCr[nPl-1].X - r*Math.Cos(a1));
				PntsCr[nPl-1,Ind].Y = (float)(PntsDrCr[nPl-1].Y + r*Math.Sin(a1));
			} // Corner points
			
			// PntNew becomes the ray origin for the offset lines. In diff mode it is the
			// speaker-pair midpoint, chosen with the same precedence as the sum case.
			if (nUnits == 1)
			{
				PntNew.X = spX + CalcPoint[0].X*m2Ft; PntNew.Y = spY + CalcPoint[0].Y*m2Ft;
			}
			else { PntNew.X = spX + CalcPoint[0].X; PntNew.Y = spY + CalcPoint[0].Y; }
			if (nBoxNum == 2) // Diff
			{
				if (nUnits == 1)
				{
					if (chbSp1.Checked)
					{
						if (chbSp2.Checked)
						{
							PntNew.X = (Sp1X+Sp2X)/2+(CalcPoint[0].X+CalcPoint[1].X)*m2Ft/2;
							PntNew.Y = (Sp1Y+Sp2Y)/2+(CalcPoint[0].Y+CalcPoint[1].Y)*m2Ft/2;
						}
						else 
						{
							PntNew.X = (Sp1X+Sp3X)/2+(CalcPoint[0].X+CalcPoint[2].X)*m2Ft/2;
							PntNew.Y = (Sp1Y+Sp3Y)/2+(CalcPoint[0].Y+CalcPoint[2].Y)*m2Ft/2;
						}
					}
					else 
					{
						PntNew.X = (Sp2X+Sp3X)/2+(CalcPoint[1].X+CalcPoint[2].X)*m2Ft/2;
						PntNew.Y = (Sp2Y+Sp3Y)/2+(CalcPoint[1].Y+CalcPoint[2].Y)*m2Ft/2;
					}
				}
				else
				{
					if (chbSp1.Checked)
					{
						if (chbSp2.Checked)
						{
							PntNew.X = (Sp1X+Sp2X)/2+(CalcPoint[0].X+CalcPoint[1].X)/2;
							PntNew.Y = (Sp1Y+Sp2Y)/2+(CalcPoint[0].Y+CalcPoint[1].Y)/2;
						}
						else 
						{
							PntNew.X = (Sp1X+Sp3X)/2+(CalcPoint[0].X+CalcPoint[2].X)/2;
							PntNew.Y = (Sp1Y+Sp3Y)/2+(CalcPoint[0].Y+CalcPoint[2].Y)/2;
						}
					}
					else 
					{
                        PntNew.X = (Sp2X + Sp3X) / 2 + (CalcPoint[1].X + CalcPoint[2].X) / 2;
                        PntNew.Y = (Sp2Y + Sp3Y) / 2 + (CalcPoint[1].Y + CalcPoint[2].Y) / 2;
					}
				}
			} // Diff
			// Pnt1 keeps the origin for the end-angle ray, because PntNew is also used as the
			// origin of the start-angle ray.
			Pnt1.X = PntNew.X; Pnt1.Y = PntNew.Y;

			// The plane line is shifted by 3*y along (-sin PlAng, cos PlAng), a line parallel to
			// the plane at a depth of 3 level units.
			t = 3*y;
			u1 = t*Math.Sin(PlAng[nPl]);

			Pnt2 = PntPl[nPl];
			Pnt3 = PntPlSp[nPl];
			Pnt2.X = Pnt2.X - (float)u1; Pnt3.X = Pnt3.X - (float)u1;

            u1 = t * Math.Cos(PlAng[nPl]);
			Pnt2.Y = Pnt2.Y+(float)u1; Pnt3.Y = Pnt3.Y+(float)u1;

			// The top plane (nHPl) uses the nTopAng direction instead of its own first angle.
			a = BoxAngles[nAngS[nPl]]*DegRad;
			if (nHPl == nPl) 
			{
				a = BoxAngles[nTopAng]*DegRad; 
			}
			
			// p0 is reused as a second point 10 units along the start ray, so its earlier clamp
			// value is no longer needed.
			p0.X = PntNew.X + (float) (10*Math.Cos(a));
			p0.Y = PntNew.Y - (float) (10*Math.Sin(a));
			// The return value is ignored. For near-parallel lines u2 is 0, and the result falls
			// on Pnt2.
			LineSLineS(Pnt2,Pnt3,PntNew,p0,out u2);
			// PntPlSp - PntPl equals Pnt3 - Pnt2, since both ends were shifted by the same vector.
			Pnt3a[nPl].X = (float) (Pnt2.X + u2*(PntPlSp[nPl].X-PntPl[nPl].X));
			Pnt3a[nPl].Y = (float) (Pnt2.Y + u2*(PntPlSp[nPl].Y-PntPl[nPl].Y));

			a = BoxAngles[nAngE[nPl]]*DegRad;
			pnt1.X = Pnt1.X + (float) (10*Math.Cos(a));
			pnt1.Y = Pnt1.Y - (float) (10*Math.Sin(a));
			LineSLineS(Pnt2,Pnt3,Pnt1,pnt1,out u2);
			Pnt3b[nPl].X = (float) (Pnt2.X + u2*(PntPlSp[nPl].X-PntPl[nPl].X));
			Pnt3b[nPl].Y = (float) (Pnt2.Y + u2*(PntPlSp[nPl].Y-PntPl[nPl].Y));

			// 6dB
			t = 6*y;
			// The same construction at a depth of 6*y reuses the start and end rays built above.
			u1 = t*Math.Sin(PlAng[nPl]);

			Pnt2 = PntPl[nPl];
			Pnt3 = PntPlSp[nPl];
			Pnt2.X = Pnt2.X - (float)u1; Pnt3.X = Pnt3.X - (float)u1;

			u1 = t*Math.Cos(PlAng[nPl]);
			Pnt2.Y = Pnt2.Y+(float)u1; Pnt3.Y = Pnt3.Y+(float)u1;

			LineSLineS(Pnt2,Pnt3,PntNew,p0,out u2);
			Pnt6a[nPl].X = (float) (Pnt2.X + u2*(PntPlSp[nPl].X-PntPl[nPl].X));
			Pnt6a[nPl].Y = (float) (Pnt2.Y + u2*(PntPlSp[nPl].Y-PntPl[nPl].Y));

			LineSLineS(Pnt2,Pnt3,Pnt1,pnt1,out u2);
			Pnt6b[nPl].X = (float) (Pnt2.X + u2*(PntPlSp[nPl].X-PntPl[nPl].X));
			Pnt6b[nPl].Y = (float) (Pnt2.Y + u2*(PntPlSp[nPl].Y-PntPl[nPl].Y));

			// 9dB
			t = 9*y;
			// A depth of 9*y gives the third pair of offset points.
			u1 = t*Math.Sin(PlAng[nPl]);

			Pnt2 = PntPl[nPl];
			Pnt3 = PntPlSp[nPl];
			Pnt2.X = Pnt2.X - (float)u1; Pnt3.X = Pnt3.X - (float)u1;

			u1 = t*Math.Cos(PlAng[nPl]);
			Pnt2.Y = Pnt2.Y+(float)u1; Pnt3.Y = Pnt3.Y+(float)u1;

			LineSLineS(Pnt2,Pnt3,PntNew,p0,out u2);
			Pnt9a[nPl].X = (float) (Pnt2.X + u2*(PntPlSp[nPl].X-PntPl[nPl].X));
			Pnt9a[nPl].Y = (float) (Pnt2.Y + u2*(PntPlSp[nPl].Y-PntPl[nPl].Y));

			LineSLineS(Pnt2,Pnt3,Pnt1,pnt1,out u2);
			Pnt9b[nPl].X = (float) (Pnt2.X + u2*(PntPlSp[nPl].X-PntPl[nPl].X));
			Pnt9b[nPl].Y = (float) (Pnt2.Y + u2*(PntPlSp[nPl].Y-PntPl[nPl].Y));

		} // SmoothSPLGr

		/// <summary>
		/// Smooths column iFr across angles into SPLsm with kernel nSm (1..4). The first and last
		/// used rows are copied unchanged, and each result raises MaxSPL[iFr], which is never
		/// lowered here.
		/// </summary>
		private void SmoothSPL(float[,] SPL, float[,] SPLsm, int iFr, int nAng)
		{
			// Assumes 21 columns, so n is the number of angle rows available.
			int n = SPL.Length/21; // # of Angles

			int i;

			if (nSm == 1)
			{
				SPLsm[0,iFr] = SPL[0,iFr];
				if (MaxSPL[iFr] < SPLsm[0,iFr]) MaxSPL[iFr] = SPLsm[0,iFr];
				if (n == 1) return;
                // The interior end is capped at n-1, so the loop stays inside the array even if
                // nAng exceeds the row count.
                int j = nAng - 1; if (j >= n) j = n - 1;
				for (i = 1; i < j; i++) 
				{
					// Weights are 0.15, 0.7 and 0.15. For example, 10, 20, 10 give 3 + 14 = 17 at
					// the middle row.
					float x = 0.15f;
					float y = 1.0f - 2*x;
					SPLsm[i,iFr] = x*(SPL[i-1,iFr]+SPL[i+1,iFr])+y*SPL[i,iFr];
					if (MaxSPL[iFr] < SPLsm[i,iFr]) MaxSPL[iFr] = SPLsm[i,iFr];
				}
				// The last row is copied at index nAng-1, or at n-1 when nAng is larger.
				if (nAng <= n)
				{
					SPLsm[nAng-1,iFr] = SPL[nAng-1,iFr];
					if (MaxSPL[iFr] < SPLsm[nAng-1,iFr]) MaxSPL[iFr] = SPLsm[nAng-1,iFr];
				}
				else
				{
					SPLsm[n-1,iFr] = SPL[n-1,iFr];
					if (MaxSPL[iFr] < SPLsm[n-1,iFr]) MaxSPL[iFr] = SPLsm[n-1,iFr];
				}
			}
			else if (nSm == 2)
			{
				SPLsm[0,iFr] = SPL[0,iFr];
				if (MaxSPL[iFr] < SPLsm[0,iFr]) MaxSPL[iFr] = SPLsm[0,iFr];
                int j = nAng - 1; if (j >= n) j = n - 1;
				for (i = 1; i < j; i++) 
				{
					// An equal three-point mean, so 10, 20, 10 give 13.33.
					SPLsm[i,iFr] = (SPL[i-1,iFr]+SPL[i,iFr]+SPL[i+1,iFr])/3.0f;
					if (MaxSPL[iFr] < SPLsm[i,iFr]) MaxSPL[iFr] = SPLsm[i,iFr];
				}
				if (nAng <= n)
				{
					SPLsm[nAng-1,iFr] = SPL[nAng-1,iFr];
					if (MaxSPL[iFr] < SPLsm[nAng-1,iFr]) MaxSPL[iFr] = SPLsm[nAng-1,iFr];
				}
				else
				{
					SPLsm[n-1,iFr] = SPL[n-1,iFr];
					if (MaxSPL[iFr] < SPLsm[n-1,iFr]) MaxSPL[iFr] = SPLsm[n-1,iFr];
				}
			}
			else if (nSm == 3)
			{
				SPLsm[0,iFr] = SPL[0,iFr];
				if (MaxSPL[iFr] < SPLsm[0,iFr]) MaxSPL[iFr] = SPLsm[0,iFr];
				// With four or more rows, row 1 uses a three-point mean, because a five-point
				// window would need row -1.
				if (n == 1) return;
				if (n == 2) {SPLsm[1,iFr] = SPL[1,iFr]; if (MaxSPL[iFr] < SPLsm[1,iFr]) MaxSPL[iFr] = SPLsm[1,iFr]; return;}
				if (n == 3) {SPLsm[1,iFr] = SPL[1,iFr]; if (MaxSPL[iFr] < SPLsm[1,iFr]) MaxSPL[iFr] = SPLsm[1,iFr]; 
					SPLsm[2,iFr] = SPL[2,iFr]; if (MaxSPL[iFr] < SPLsm[2,iFr]) MaxSPL[iFr] = SPLsm[2,iFr]; return;}
				SPLsm[1,iFr] = (SPL[0,iFr]+SPL[1,iFr]+SPL[2,iFr])/3.0f;
				if (MaxSPL[iFr] < SPLsm[1,iFr]) MaxSPL[iFr] = SPLsm[1,iFr];
                // j stops the wide kernel two rows before the end, and it is also capped by the
                // array size.
                int j = nAng - 2; if (j >= n - 1) j = n - 2;
				for (i = 2; i < j; i++) 
				{
					// Weights 1/8, 1/4, 1/4, 1/4 and 1/8 sum to 1, which keeps a flat input
					// unchanged.
					SPLsm[i,iFr] = (SPL[i-1,iFr]+SPL[i,iFr]+SPL[i+1,iFr])/4.0f+
						(SPL[i-2,iFr]+SPL[i+2,iFr])/8.0f;
					if (MaxSPL[iFr] < SPLsm[i,iFr]) MaxSPL[iFr] = SPLsm[i,iFr];
				}
				// These tail rows use nAng directly and are not capped by n.
				SPLsm[nAng-2,iFr] = (SPL[nAng-1,iFr]+SPL[nAng-2,iFr]+SPL[nAng-3,iFr])/3.0f;
				SPLsm[nAng-1,iFr] = SPL[nAng-1,iFr];
				if (MaxSPL[iFr] < SPLsm[nAng-2,iFr]) MaxSPL[iFr] = SPLsm[nAng-2,iFr];
				if (MaxSPL[iFr] < SPLsm[nAng-1,iFr]) MaxSPL[iFr] = SPLsm[nAng-1,iFr];
			}
			else if (nSm == 4)
			{
				SPLsm[0,iFr] = SPL[0,iFr];
				if (n == 1) return;
				if (n == 2) {SPLsm[1,iFr] = SPL[1,iFr]; if (MaxSPL[iFr] < SPLsm[1,iFr]) MaxSPL[iFr] = SPLsm[1,iFr]; return;}
				if (n == 3) {SPLsm[1,iFr] = SPL[1,iFr]; if (MaxSPL[iFr] < SPLsm[1,iFr]) MaxSPL[iFr] = SPLsm[1,iFr]; 
					SPLsm[2,iFr] = SPL[2,iFr]; if (MaxSPL[iFr] < SPLsm[2,iFr]) MaxSPL[iFr] = SPLsm[2,iFr]; return;}
				SPLsm[1,iFr] = (SPL[0,iFr]+SPL[1,iFr]+SPL[2,iFr])/3.0f;
				if (MaxSPL[iFr] < SPLsm[0,iFr]) MaxSPL[iFr] = SPLsm[0,iFr];
				if (MaxSPL[iFr] < SPLsm[1,iFr]) MaxSPL[iFr] = SPLsm[1,iFr];
				// Here j is not capped by n.
				int j = nAng-2; 
				for (i = 2; i < j; i++) 
				{
					// An equal five-point mean over rows i-2..i+2.
					SPLsm[i,iFr] = (SPL[i-2,iFr]+SPL[i-1,iFr]+SPL[i,iFr]+SPL[i+1,iFr]+SPL[i+2,iFr])/5.0f;
					if (MaxSPL[iFr] < SPLsm[i,iFr]) MaxSPL[iFr] = SPLsm[i,iFr];
				}
				SPLsm[nAng-2,iFr] = (SPL[nAng-1,iFr]+SPL[nAng-2,iFr]+SPL[nAng-3,iFr])/3.0f;
				SPLsm[nAng-1,iFr] = SPL[nAng-1,iFr];
				if (MaxSPL[iFr] < SPLsm[nAng-1,iFr]) MaxSPL[iFr] = SPLsm[nAng-1,iFr];
				if (MaxSPL[iFr] < SPLsm[nAng-2,iFr]) MaxSPL[iFr] = SPLsm[nAng-2,iFr];
			}
		} // End of SmoothSPL

		/// <summary>
		/// Euclidean distance from coordinates, returned as a float.
		/// </summary>
		private float Distance(float X1, float Y1, float X2, float Y2)
		{
			float dx = X2-X1;
			float dy = Y2-Y1;
			return (float) Math.Sqrt(dx*dx+dy*dy);
		} // End of Distance

		private float Distance(PointF Pnt1, PointF Pnt2)
		{
			float dx = Pnt2.X-Pnt1.X;
			float dy = Pnt2.Y-Pnt1.Y;
			return (float) Math.Sqrt(dx*dx+dy*dy);
		} // End of Distance

		/// <summary>
		/// Same computation as the PointF Distance overload.
		/// </summary>
		private float CalcDist(PointF pnt1, PointF pnt2)
		{
			float dx = pnt2.X-pnt1.X;
			float dy = pnt2.Y-pnt1.Y;
			return (float) Math.Sqrt(dx*dx+dy*dy);
		}

		private bool LineSLineS(PointF pL1a, PointF pL1b, PointF pL2a, PointF pL2b, out double u1)
		// Calculate the point of intersection of two lines  (segments)
		{
			double u2;
			double eps = 0.0001; 

			// d is the cross product of the two direction vectors, and it is zero for parallel
			// lines.
			double d = (pL2b.Y-pL2a.Y)*(pL1b.X-pL1a.X)-(pL2b.X-pL2a.X)*(pL1b.Y-pL1a.Y);
			// The threshold is absolute, so very short segments can be rejected even when they are
			// not parallel.
			if (Math.Abs(d) < eps) {u1=0; return false;}

			u1 = ((pL2b.X - pL2a.X)*(pL1a.Y-pL2a.Y)-(pL2b.Y-pL2a.Y)*(pL1a.X-pL2a.X))/d;
			u2 = ((pL1b.X - pL1a.X)*(pL1a.Y-pL2a.Y)-(pL1b.Y-pL1a.Y)*(pL1a.X-pL2a.X))/d;
			if (u1 < 0 || u1 > 1 || u2 < 0) return false;
			return true;
		}

		/// <summary>
		/// Like the ray version, but it also requires u2 ≤ 1, so both inputs are treated as finite
		/// segments.
		/// </summary>
		private bool LineSLineS(PointF pL1a, PointF pL1b, PointF pL2a, PointF pL2b, out double u1, out double u2)
		// Calculate the point of intersection of two lines (segments)
		{
			double eps = 0.0001; 

			double d = (pL2b.Y-pL2a.Y)*(pL1b.X-pL1a.X)-(pL2b.X-pL2a.X)*(pL1b.Y-pL1a.Y);
			if (Math.Abs(d) < eps) {u1=0; u2=0; return false;}

			u1 = ((pL2b.X - pL2a.X)*(pL1a.Y-pL2a.Y)-(pL2b.Y-pL2a.Y)*(pL1a.X-pL2a.X))/d;
			u2 = ((pL1b.X - pL1a.X)*(pL1a.Y-pL2a.Y)-(pL1b.Y-pL1a.Y)*(pL1a.X-pL2a.X))/d;
			if (u1 < 0 || u1 > 1 || u2 < 0 || u2 > 1) return false;
			return true;
		}

		/// <summary>
		/// Returns false only when grid allocation fails. Without bInit, the existing grids are
		/// reused.
		/// </summary>
		public bool StartCalc(bool bInit)
		{
			if (bInit)
			{
				if (!SetMeshArr()) return false;
				nCalcNum = 0;
				nStep = 4;
			}
			// Always called, even when the grid has just been rebuilt.
			CalcLevelsDLL();
			return true;
		} // End of StartCalc

		// Set Problem in pI.. variables
	    private bool SetMeshArr()
		{
		// Allocate memory for physical arrays

			nPixStepX = 2;
			nPixStepY = 2;
			// One calculation cell covers nPixStep pixels in each direction.
			npXrm = nPlaneWidth/nPixStepX; // # of pix by X may be included in dialog.
			npZrm = nPlaneHeight/nPixStepY;

			Step0X = Xlen/npXrm;
			Step0Z = Zlen/npZrm;
			StepA = Step0X*4;
			// Make Xdim and Zdim integer numbers of Step0X and Step0Z
			// i.e. number of nodes in Mesh = Xdim*Zdim
			DistX = (float) Math.Sqrt(Xlen*Xlen+Zlen*Zlen);
			DistZ = DistX;
			// The grid spans the room diagonal on both sides of zero. Example: 2*DistX/Step0X =
			// 33.3 gives 33, which is raised to 34, already even, and DistX becomes 17*Step0X.
			Xdim = (int)(2*DistX/Step0X); 
			if (Xdim*Step0X != 2*DistX) Xdim++;
			if (Xdim/2*2 != Xdim) Xdim++;
			// DistX is recomputed so that Xdim/2 whole steps fit on each side of the origin.
			DistX=Xdim*Step0X/2;
			Zdim = (int)(2*DistZ/Step0Z); 
			if (Zdim*Step0Z != 2*DistZ) Zdim++;
			if (Zdim/2*2 != Zdim) Zdim++;
			DistZ=Zdim*Step0Z/2;

			// Rounds up to a multiple of 4. For example, 101 becomes 102, and since 102/4*4 = 100,
			// it becomes 104.
			if (npZrm*Step0Z != Zlen)
			{
				npZrm++;
                int n = npZrm / 4 * 4;
				if (n != npZrm) npZrm = n + 4;
			}
			// Arrays are rebuilt only when the size changes. Xdim0 and Zdim0 are updated only
			// after every allocation succeeds, so a failed attempt is retried on the next call.
			if (Xdim != Xdim0 || Zdim != Zdim0)
			{
				try
				{
					int n1, n2;
					n1 = Xdim+1; n2=Zdim+1;
					Mesh = new float[n1,n2,2];
					bCalc = new bool[n1,n2];
					Rp = new float[n1,n2];
					Gp = new float[n1,n2];
					Bp = new float[n1,n2];
					// SPL[n1,n2,21]
					SPL = new float[n1,n2,21];
					// The finer grid has twice the resolution plus a margin of 17 nodes.
					n1 = 2*Xdim+17; n2=2*Zdim+17;
					Mesh2 = new float[n1,n2,2];
					SPL2 = new float[n1,n2,21];
					bCalc2 = new bool[n1,n2];
					Rp2 = new float[n1,n2];
					Gp2 = new float[n1,n2];
					Bp2 = new float[n1,n2];
				}
				catch (Exception e)
				{
					MessageBox.Show("Failed to assign memory for calculation. Reason("+e.Message+")", "CalcMesh", MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}
				Xdim0 = Xdim;
				Zdim0 = Zdim;
			}
			// Computed flags are reset on every call, including when the arrays are reused.
			System.Array.Clear(bCalc,0,bCalc.Length);
			System.Array.Clear(bCalc2,0,bCalc2.Length);
			nXb1 = -1; nXb2 = -1; nZb1 = -1; nZb2 = -1;
			StepA = Step0X*4;

			return true;
		} // End SetMeshArr

		/// <summary>
		/// Returns false if cancelled, leaving the grid partly filled. Coordinates run from -DistX
		/// in Step0X steps, and Mesh2 uses half steps.
		/// </summary>
		private bool CalcMesh() // Set Mesh_X, _Y, _Z
		{
			int n1 = Mesh.GetLength(0);
			int n2 = Mesh.GetLength(1);
			int ip, iz;  // OpenGl: X goes towards observer,Y - up, Z goes to right
			float x, z;
			for (ip = 0; ip < Xdim; ip++) 
			{
				for (iz = 0; iz < Zdim; iz++) 
				{
					if (bgWorker.CancellationPending) return false;
					x = ip*Step0X-DistX;
					z = iz*Step0Z-DistZ;
					Mesh[ip,iz,0] = x;
					Mesh[ip,iz,1] = z;
				} // x
			}
			// MeshARL (2 times finer mesh used) Xdim*Zdim grid nodes
			int n11 = 2*Xdim, n21 = 2*Zdim;
			float dx2 = Step0X/2, dz2 = Step0Z/2;
			for (ip = 0; ip < n11; ip++) 
			{
				for (iz = 0; iz < n21; iz++) 
				{
					if (bgWorker.CancellationPending) return false;
					Mesh2[ip,iz,0] = ip*dx2-DistX;
					Mesh2[ip,iz,1] = iz*dz2-DistZ;
				} // x
			}
			return true;
		} // End of CalcMesh

		/// <summary>
		/// BackgroundWorker throws if RunWorkerAsync is called while busy, so a busy worker gets a
		/// cancel request and restartWorker is set instead.
		/// </summary>
		private bool CalcLevelsDLL()
		{
			nCalcNum++;
			if(bgWorker.IsBusy)
			{
				restartWorker = true;
				bgWorker.CancelAsync();
				// The counter restarts at 1 for the run that follows the cancellation.
				nCalcNum = 1;
			}
			else
			{
				restartWorker = false;
				// Scale is copied into Prm just before the parameters are passed to the worker.
				Prm.Scale = ScaleD;
				bgWorker.RunWorkerAsync(Prm); 
			}
			return true;
		}	// End CalcLevelsDLL

		/// <summary>
		/// CheckedChanged also fires when the button is cleared, so the else branch handles leaving
		/// ISO view.
		/// </summary>
		private void rbISO_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!bRecalc) return;
			// Check data 
			DataChanged();
			if (rbISO.Checked)
			{
				panelRoom.Visible = true;
				GLwin.Visible = false;
				panelLegendText.Visible = false;
				// Keeps at least one frequency selected, defaulting to the first.
				if (!chbFreq1.Checked && !chbFreq2.Checked && !chbFreq3.Checked && !chbFreq4.Checked) chbFreq1.Checked = true;
				lblSPLzoom.Enabled = false; hsbZoom.Enabled = false;

				// Check Smooth option.
				if (nSmIso != nSm)
				{
					// Only the four data sets marked good are re-smoothed. nSmIso then records the
					// applied mode, so re-smoothing happens once per mode change.
					for (int i = 0;i < 4;i++)
					{
						if (bIsoDataGood[i]) SmoothISO(R1,R1sm,R1smMax,i);
					}
					nSmIso = nSm;
				}
				CalcCover();
			}
			else
			{
				// restartWorkerIso is cleared before cancelling, so the cancelled ISO run is
				// flagged not to restart.
				if (bgWorkerIso.IsBusy) {restartWorkerIso = false; bgWorkerIso.CancelAsync();}
			}
		} // End of rbISO_CheckedChanged

		private void rbSPL1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!bRecalc) return;
			DataChanged();
			if (rbSPL1.Checked)
			{
				panelRoom.Visible = true;
				GLwin.Visible = false;
				panelLegendText.Visible = false;
				if (!chbFreq1.Checked && !chbFreq2.Checked && !chbFreq3.Checked && !chbFreq4.Checked) chbFreq1.Checked = true;
				lblSPLzoom.Enabled = true; hsbZoom.Enabled = true;
				// Check Smooth option.
				if (nSmSPL != nSm)
				{
					// The outer loop walks frequency slots and the inner loop walks drawn planes.
					// SmoothSPLGr takes the plane first.
					for (int ip = 0; ip < 4; ip++)
					{
						if (!bSPLDataGood[ip]) continue;
						for (int i = 0; i < 4; i++)
						{
							if (!bDrawPL[i]) continue;
							SmoothSPLGr(i,ip);
						}
					}
					nSmSPL = nSm;
				}
				CalcSPL1();
			}
			else 
			{
				lblSPLzoom.Enabled = false; hsbZoom.Enabled = false;
				// Disables zoom and cancels the SPL worker with no restart when this view is left.
				if (bgWorkerSPL.IsBusy) {restartWorkerSPL = false; bgWorkerSPL.CancelAsync();}
			}
		} // End of rbSPL1_CheckedChanged
	} // End of class CBT
} 
