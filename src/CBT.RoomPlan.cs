/*
 * Draws the room plan on panelRoom: a grid, filled speaker outlines rotated and placed in world
 * coordinates, up to four plane lines with their end and centre marks, optional overlays, a
 * frequency legend and numbered coloured points. World coordinates become pixels as x = (X -
 * XGrmin) * Xint and y = panelRoom.Height - (Y - YGrmin) * Yint, so world Y grows upward on
 * screen; the speaker, plane, marker and curve code all repeat that mapping. panelRoom_Paint calls
 * RoomGraph for the screen. When bClipboard is set, it first calls RoomGraph for a metafile that
 * also gets a border and axis numbers, and that metafile is then put on the clipboard. DrawIso
 * chooses which frequency curves to draw, and DrawISObar traces one curve, clipping it to the
 * panel edges with LineSLineS.
 */
namespace GARVITIA {
    public partial class CBT : System.Windows.Forms.Form {

        /// <summary>
        /// Paint handler for panelRoom. While bRecalc is false nothing is drawn, not even the grid.
        /// On screen the order is grid, then RoomGraph with antialiasing on. When bClipboard is
        /// set, the same content is first recorded into mf; once the screen pass is done, the
        /// metafile goes to the clipboard and bClipboard is cleared, so one request exports on a
        /// single paint.
        /// </summary>
        private void panelRoom_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            float labelX = default(float);
            float labelY = default(float);
            float labelOffset = default(float);
            if (!bRecalc) {
                return;
            }
            System.Drawing.Graphics graphics = e.Graphics;
            // Stays null unless bClipboard is set; it is only touched inside the two bClipboard
            // blocks.
            System.Drawing.Graphics clipGraphics = null;
            // The grid is drawn before antialiasing is switched on, so grid lines keep the
            // smoothing mode the Graphics arrived with.
            DrawGrid(graphics, RW, RH);
            // Saved here and restored as the last step, after both the export and the screen pass.
            System.Drawing.Drawing2D.SmoothingMode smoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            if (bClipboard) {
                // The panel's device context is the reference for the new metafile's resolution.
                // While the HDC is held the Graphics cannot draw, so both the failure path and the
                // success path release it before any more drawing.
                System.IntPtr hdc = e.Graphics.GetHdc();
                try {
                    // EmfPlusDual records both EMF+ and plain EMF records, so programs that only
                    // read classic EMF can still show the exported plan.
                    mf = new System.Drawing.Imaging.Metafile(hdc, System.Drawing.Imaging.EmfType.EmfPlusDual);
                } catch (System.Exception ex) {
                    // On failure the export is dropped and the DC given back; the method returns
                    // before RoomGraph runs on screen, so the plan is drawn by the next paint.
                    bClipboard = false;
                    e.Graphics.ReleaseHdc(hdc);
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return;
                }
                e.Graphics.ReleaseHdc(hdc);
                // Everything drawn through clipGraphics is recorded into mf. The recording is only
                // complete once clipGraphics is disposed, which is why that dispose comes before
                // the clipboard call below.
                clipGraphics = System.Drawing.Graphics.FromImage(mf);
                DrawGrid(clipGraphics, RW, RH);
                System.Drawing.Drawing2D.SmoothingMode clipSmoothingMode = clipGraphics.SmoothingMode;
                clipGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                RoomGraph(clipGraphics);
                clipGraphics.SmoothingMode = clipSmoothingMode;
                // A border the size of the panel, drawn with a half-pixel pen, appears only in the
                // exported copy.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black)) {
                    pen.Width = 0.5f;
                    clipGraphics.DrawRectangle(pen, 0, 0, panelRoom.Width, panelRoom.Height);
                }
                System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
                System.Drawing.Font font = new System.Drawing.Font("Arial", 8f);
                try {
                    // Axis numbers use a fixed 8-point Arial, not the legend font size nFrfnt.
                    float height = font.GetHeight(clipGraphics);
                    // DrawString places the top of the text at the given y, so lifting it by half
                    // the font height plus 2 puts each label's centre 2 pixels above its grid
                    // line. Example: a height of 14 gives an offset of 9.
                    labelOffset = height / 2f + 2f;
                    // With Far alignment and x = 0, each Y label ends at the panel's left edge.
                    stringFormat.Alignment = System.Drawing.StringAlignment.Far;
                    // One label every nYst world units, nYst * Yint pixels apart, counted up from
                    // the bottom edge until the panel height is passed. Example: nYst 2, Yint 20,
                    // height 200 gives labels 0, 2, 4, 6, 8, 10 at heights 0, 40, … 200.
                    for (int i = 0; nYst * i * Yint <= panelRoom.Height; i++) {
                        labelY = nYst * i * Yint;
                        clipGraphics.DrawString((nYst * i).ToString(), font, System.Drawing.Brushes.Black, 0f, panelRoom.Height - labelY - labelOffset, stringFormat);
                    }
                    // X labels hang from the bottom edge, centred under each tick, so the numbers
                    // sit below the plotted area.
                    labelY = panelRoom.Height;
                    stringFormat.Alignment = System.Drawing.StringAlignment.Center;
                    // Same stepping as the Y labels, using nXst and Xint along the width.
                    for (int j = 0; nXst * j * Xint <= panelRoom.Width; j++) {
                        labelX = nXst * j * Xint;
                        clipGraphics.DrawString((nXst * j).ToString(), font, System.Drawing.Brushes.Black, labelX, labelY, stringFormat);
                    }
                } finally {
                    if (font != null) {
                        font.Dispose();
                    }
                    stringFormat.Dispose();
                }
            }
            // The screen pass runs whether or not an export was made, and after the metafile has
            // been fully drawn.
            RoomGraph(graphics);
            if (bClipboard) {
                // Disposing closes the metafile recording; it has to happen before mf is handed to
                // the clipboard helper.
                clipGraphics.Dispose();
                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(Handle, mf);
                // Cleared so that later paints, such as resizes or repaints, do not export again.
                bClipboard = false;
                mf.Dispose();
            }
            graphics.SmoothingMode = smoothingMode;
        }

        /// <summary>
        /// Draws the plan content onto any Graphics, screen or metafile. The order is speaker
        /// outlines, plane lines, ISO/SPL/ray overlays, frequency legend, then markers and points,
        /// so each later layer covers the earlier ones. It reads form state only, apart from
        /// writing bDrawPL for each plane.
        /// </summary>
        private void RoomGraph(System.Drawing.Graphics gr) {
            float posX = 0f;
            float posY = 0f;
            float endX = 0f;
            float endY = 0f;
            float rotX = 0f;
            float rotY = 0f;
            float srcX = 0f;
            float srcY = 0f;
            // Box selections are 1-based, hence the - 1. This first value is replaced inside the
            // loop for each enabled speaker.
            BoxTypes boxTypes = Box_type1[nBoxSel1 - 1];
            int nBoxSel = default(int);
            float angle = 0f;
            int pointCount = 0;
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
            System.Drawing.PointF[] outline = default(System.Drawing.PointF[]);
            try {
                // Three speaker slots, each drawn only when its chbSp checkbox is ticked. Slot k
                // uses nBoxSelk, SA_Arrk, Box_typek, bBoxesk and SpkX/SpkY.
                for (int speaker = 0; speaker < 3; speaker++) {
                    if (speaker == 0 && !chbSp1.Checked) {
                        continue;
                    }
                    if (speaker == 1 && !chbSp2.Checked) {
                        continue;
                    }
                    if (speaker == 2 && !chbSp3.Checked) {
                        continue;
                    }
                    if (speaker == 0) {
                        nBoxSel = nBoxSel1 - 1;
                        // The angle is taken from SA_Arr1 at the same 0-based index as the box
                        // type and converted with DegRad; sin and cos are then computed once per
                        // speaker, not once per point.
                        angle = SA_Arr1[nBoxSel] * DegRad;
                        boxTypes = Box_type1[nBoxSel1 - 1];
                    }
                    if (speaker == 1) {
                        nBoxSel = nBoxSel2 - 1;
                        angle = SA_Arr2[nBoxSel] * DegRad;
                        boxTypes = Box_type2[nBoxSel2 - 1];
                    }
                    if (speaker == 2) {
                        nBoxSel = nBoxSel3 - 1;
                        angle = SA_Arr3[nBoxSel] * DegRad;
                        boxTypes = Box_type3[nBoxSel3 - 1];
                    }
                    double sin = System.Math.Sin(angle);
                    double cos = System.Math.Cos(angle);
                    // Reset for each speaker. A box type that matches none of the branches leaves
                    // pointCount at 0 and produces an empty outline array.
                    pointCount = 0;
                    if (boxTypes == BoxTypes.CBT500) {
                        pointCount = data.nBPnts1;
                    } else if (boxTypes == BoxTypes.CBT100LA) {
                        pointCount = data.nBPnts2;
                    } else if (boxTypes == BoxTypes.CBT70J) {
                        pointCount = data.nBPnts3;
                    } else if (boxTypes == BoxTypes.CBT70J_70JE) {
                        pointCount = data.nBPnts4;
                    } else if (boxTypes == BoxTypes.CBT200LA_SYM || boxTypes == BoxTypes.CBT200LA_PGC) {
                        pointCount = data.nBPnts5;
                    } else if (boxTypes == BoxTypes.CBT70JE) {
                        pointCount = data.nBPnts6;
                    }
                    outline = new System.Drawing.PointF[pointCount];
                    // Each coordinate table is read from index 0 to pointCount - 1, so it must
                    // hold at least as many entries as its nBPnts count.
                    for (int index = 0; index < pointCount; index++) {
                        if (boxTypes == BoxTypes.CBT500) {
                            srcX = data.Xcrd1[index];
                            srcY = data.Ycrd1[index];
                        } else if (boxTypes == BoxTypes.CBT100LA) {
                            srcX = data.Xcrd2[index];
                            srcY = data.Ycrd2[index];
                        } else if (boxTypes == BoxTypes.CBT70J) {
                            srcX = data.Xcrd3[index];
                            srcY = data.Ycrd3[index];
                        } else if (boxTypes == BoxTypes.CBT70J_70JE) {
                            srcX = data.Xcrd4[index];
                            srcY = data.Ycrd4[index];
                        } else if (boxTypes == BoxTypes.CBT200LA_SYM || boxTypes == BoxTypes.CBT200LA_PGC) {
                            srcX = data.Xcrd5[index];
                            srcY = data.Ycrd5[index];
                        } else if (boxTypes == BoxTypes.CBT70JE) {
                            srcX = data.Xcrd6[index];
                            srcY = data.Ycrd6[index];
                        }
                        // Rotates the outline point about its own origin: x' = x cos + y sin, y' =
                        // -x sin + y cos. Example: at 90 degrees, (1, 0) becomes (0, -1).
                        rotX = (float)(srcX * cos + srcY * sin);
                        rotY = (float)(-srcX * sin + srcY * cos);
                        // With bBoxes1 set, the outline is placed at mXb/mYb instead of Sp1X/Sp1Y.
                        // When nUnits is 1, the rotated outline is scaled by m2Ft and the position
                        // is used as is. Otherwise the outline is unscaled, Sp1X/Sp1Y are divided
                        // by m2Ft, and mXb/mYb are used unchanged.
                        if (speaker == 0) {
                            if (bBoxes1) {
                                if (nUnits == 1) {
                                    posX = mXb + rotX * m2Ft;
                                    posY = mYb + rotY * m2Ft;
                                } else {
                                    posX = mXb + rotX;
                                    posY = mYb + rotY;
                                }
                            } else if (nUnits == 1) {
                                posX = Sp1X + rotX * m2Ft;
                                posY = Sp1Y + rotY * m2Ft;
                            } else {
                                posX = Sp1X / m2Ft + rotX;
                                posY = Sp1Y / m2Ft + rotY;
                            }
                        } else if (speaker == 1) {
                            if (bBoxes2) {
                                if (nUnits == 1) {
                                    posX = mXb + rotX * m2Ft;
                                    posY = mYb + rotY * m2Ft;
                                } else {
                                    posX = mXb + rotX;
                                    posY = mYb + rotY;
                                }
                            } else if (nUnits == 1) {
                                posX = Sp2X + rotX * m2Ft;
                                posY = Sp2Y + rotY * m2Ft;
                            } else {
                                posX = Sp2X / m2Ft + rotX;
                                posY = Sp2Y / m2Ft + rotY;
                            }
                        } else if (speaker == 2) {
                            if (bBoxes3) {
                                if (nUnits == 1) {
                                    posX = mXb + rotX * m2Ft;
                                    posY = mYb + rotY * m2Ft;
                                } else {
                                    posX = mXb + rotX;
                                    posY = mYb + rotY;
                                }
                            } else if (nUnits == 1) {
                                posX = Sp3X + rotX * m2Ft;
                                posY = Sp3Y + rotY * m2Ft;
                            } else {
                                posX = Sp3X / m2Ft + rotX;
                                posY = Sp3Y / m2Ft + rotY;
                            }
                        }
                        // World-to-pixel mapping with Y flipped. Example: XGrmin 0, Xint 20, posX
                        // 3 gives x 60; with height 400, YGrmin 0, Yint 20, posY 5 gives y 300.
                        outline[index] = new System.Drawing.PointF((posX - XGrmin) * Xint, panelRoom.Height - (posY - YGrmin) * Yint);
                    }
                    // Speakers are solid black shapes, filled before anything else so every later
                    // layer lies on top of them.
                    gr.FillPolygon(System.Drawing.Brushes.Black, outline);
                }
            } finally {
                if (pen != null) {
                    pen.Dispose();
                }
            }
            // The default plane colour comes from ListPlaneR/G/B; each FromArgb component must be
            // in 0 to 255.
            System.Drawing.Color color = System.Drawing.Color.FromArgb(ListPlaneR, ListPlaneG, ListPlaneB);
            using (System.Drawing.Pen planePen = new System.Drawing.Pen(color)) {
                planePen.Width = 3f;
                // For each of the four planes, PlaneCoords holds start X, end X, start Y and end Y
                // in columns 0 to 3. A plane whose four values are all zero counts as absent.
                for (int plane = 0; plane < 4; plane++) {
                    if (PlaneCoords[plane, 0] != 0f || PlaneCoords[plane, 1] != 0f || PlaneCoords[plane, 2] != 0f || PlaneCoords[plane, 3] != 0f) {
                        // bDrawPL records which planes were drawn; the marker pass further down
                        // reads it to decide which planes get end, centre and point marks.
                        bDrawPL[plane] = true;
                        // A plane is drawn red when any of its centre, front, rear or selection
                        // flags is set.
                        if (bCntrPl[plane] || bFrPl[plane] || bRrPl[plane] || bSel[plane]) {
                            planePen.Color = System.Drawing.Color.Red;
                        } else {
                            planePen.Color = color;
                        }
                        posX = PlaneCoords[plane, 0];
                        endX = PlaneCoords[plane, 1];
                        posY = PlaneCoords[plane, 2];
                        endY = PlaneCoords[plane, 3];
                        // Plane coordinates are divided by m2Ft only when nUnits is 2.
                        if (nUnits == 2) {
                            posX /= m2Ft;
                            endX /= m2Ft;
                            posY /= m2Ft;
                            endY /= m2Ft;
                        }
                        gr.DrawLine(planePen, (posX - XGrmin) * Xint, panelRoom.Height - (posY - YGrmin) * Yint, (endX - XGrmin) * Xint, panelRoom.Height - (endY - YGrmin) * Yint);
                    } else {
                        bDrawPL[plane] = false;
                    }
                }
            }
            // Pixel sizes: plane marks are 10 wide (radius 5), box marks and plain points are 9
            // (radius 4, plus 1), and the selected point is 11 (radius 5, plus 1). Offsetting by
            // the radius centres each shape on its point.
            float markRadius = 5f;
            float markSize = 2f * markRadius;
            float boxRadius = 4f;
            float boxSize = 2f * boxRadius + 1f;
            float pointRadius = boxRadius * 1.25f;
            float selPointSize = 2f * pointRadius + 1f;
            // Overlays are drawn over speakers and planes but under the legend and markers.
            if (rbISO.Checked) {
                DrawIso(gr);
            }
            if (rbSPL1.Checked) {
                DrawSPL1(gr);
            }
            if (cbRays.Checked) {
                DrawRays(gr);
            }
            // Legend at the top right, one row for each ticked frequency: the label, with a
            // 3-pixel colour swatch under it matching panelFrq1 to panelFrq4.
            using (System.Drawing.Font font = new System.Drawing.Font("Arial", nFrfnt)) {
                using (System.Drawing.Pen legendPen = new System.Drawing.Pen(System.Drawing.Color.Black)) {
                    legendPen.Width = 3f;
                    float textX = 0f;
                    float textY = 0f;
                    // The width of "10000 Hz" fixes one swatch column, so swatches line up however
                    // wide each frequency label is.
                    string text = "10000 Hz";
                    System.Drawing.SizeF textSize;
                    System.Drawing.SizeF maxTextSize = gr.MeasureString(text, font);
                    if (chbFreq1.Checked) {
                        text = Frequency[nFreqInd1].ToString() + " Hz";
                        textSize = gr.MeasureString(text, font);
                        // Each label is right-aligned to the panel edge. The swatch runs from 20
                        // to 5 pixels left of the widest label, 10 pixels below the label top.
                        // Example: width 400 and widest label 50 give a swatch from x 330 to 345;
                        // the next row starts 7 pixels below the swatch.
                        textX = panelRoom.Width - textSize.Width;
                        gr.DrawString(text, font, System.Drawing.Brushes.Black, new System.Drawing.PointF(textX, textY));
                        textX = panelRoom.Width - maxTextSize.Width;
                        textY += 10f;
                        legendPen.Color = panelFrq1.BackColor;
                        gr.DrawLine(legendPen, textX - 20f, textY, textX - 5f, textY);
                        textY += 7f;
                    }
                    if (chbFreq2.Checked) {
                        text = Frequency[nFreqInd2].ToString() + " Hz";
                        textSize = gr.MeasureString(text, font);
                        textX = panelRoom.Width - textSize.Width;
                        gr.DrawString(text, font, System.Drawing.Brushes.Black, new System.Drawing.PointF(textX, textY));
                        textX = panelRoom.Width - maxTextSize.Width;
                        textY += 10f;
                        legendPen.Color = panelFrq2.BackColor;
                        gr.DrawLine(legendPen, textX - 20f, textY, textX - 5f, textY);
                        textY += 7f;
                    }
                    if (chbFreq3.Checked) {
                        text = Frequency[nFreqInd3].ToString() + " Hz";
                        textSize = gr.MeasureString(text, font);
                        textX = panelRoom.Width - textSize.Width;
                        gr.DrawString(text, font, System.Drawing.Brushes.Black, new System.Drawing.PointF(textX, textY));
                        textX = panelRoom.Width - maxTextSize.Width;
                        textY += 10f;
                        legendPen.Color = panelFrq3.BackColor;
                        gr.DrawLine(legendPen, textX - 20f, textY, textX - 5f, textY);
                        textY += 7f;
                    }
                    // The fourth row is the last, so it does not advance textY for a following
                    // row.
                    if (chbFreq4.Checked) {
                        text = Frequency[nFreqInd4].ToString() + " Hz";
                        textSize = gr.MeasureString(text, font);
                        textX = panelRoom.Width - textSize.Width;
                        gr.DrawString(text, font, System.Drawing.Brushes.Black, new System.Drawing.PointF(textX, textY));
                        textX = panelRoom.Width - maxTextSize.Width;
                        textY += 10f;
                        legendPen.Color = panelFrq4.BackColor;
                        gr.DrawLine(legendPen, textX - 20f, textY, textX - 5f, textY);
                    }
                }
            }
            // Markers and numbered points are drawn last, so they stay visible over curves and the
            // legend.
            using (System.Drawing.Font labelFont = new System.Drawing.Font("Arial", 10f)) {
                using (System.Drawing.Pen markPen = new System.Drawing.Pen(System.Drawing.Color.Black)) {
                    markPen.Width = 3f;
                    // Each bBoxes flag draws the same 9-pixel circle at mXb/mYb. That is the
                    // common position all flagged speakers were moved to above, and it is mapped
                    // without unit conversion.
                    if (bBoxes1) {
                        gr.DrawEllipse(markPen, new System.Drawing.RectangleF((mXb - XGrmin) * Xint - boxRadius, panelRoom.Height - (mYb - YGrmin) * Yint - boxRadius, boxSize, boxSize));
                    }
                    if (bBoxes2) {
                        gr.DrawEllipse(markPen, new System.Drawing.RectangleF((mXb - XGrmin) * Xint - boxRadius, panelRoom.Height - (mYb - YGrmin) * Yint - boxRadius, boxSize, boxSize));
                    }
                    if (bBoxes3) {
                        gr.DrawEllipse(markPen, new System.Drawing.RectangleF((mXb - XGrmin) * Xint - boxRadius, panelRoom.Height - (mYb - YGrmin) * Yint - boxRadius, boxSize, boxSize));
                    }
                    // Only planes flagged by the plane-line loop above get marks.
                    for (int plane = 0; plane < 4; plane++) {
                        if (bDrawPL[plane]) {
                            // A front mark circles the plane start (columns 0 and 2), a rear mark
                            // circles the end (columns 1 and 3). Both are divided by m2Ft whenever
                            // nUnits is not 1.
                            if (bFrPl[plane]) {
                                if (nUnits == 1) {
                                    gr.DrawEllipse(markPen, new System.Drawing.RectangleF((PlaneCoords[plane, 0] - XGrmin) * Xint - markRadius, panelRoom.Height - (PlaneCoords[plane, 2] - YGrmin) * Yint - markRadius, markSize, markSize));
                                } else {
                                    gr.DrawEllipse(markPen, new System.Drawing.RectangleF((PlaneCoords[plane, 0] / m2Ft - XGrmin) * Xint - markRadius, panelRoom.Height - (PlaneCoords[plane, 2] / m2Ft - YGrmin) * Yint - markRadius, markSize, markSize));
                                }
                            }
                            if (bRrPl[plane]) {
                                if (nUnits == 1) {
                                    gr.DrawEllipse(markPen, new System.Drawing.RectangleF((PlaneCoords[plane, 1] - XGrmin) * Xint - markRadius, panelRoom.Height - (PlaneCoords[plane, 3] - YGrmin) * Yint - markRadius, markSize, markSize));
                                } else {
                                    gr.DrawEllipse(markPen, new System.Drawing.RectangleF((PlaneCoords[plane, 1] / m2Ft - XGrmin) * Xint - markRadius, panelRoom.Height - (PlaneCoords[plane, 3] / m2Ft - YGrmin) * Yint - markRadius, markSize, markSize));
                                }
                            }
                            if (bCntrPl[plane]) {
                                // Midpoint of the plane, found before any unit division. Example:
                                // start (2, 4) and end (6, 8) give centre (4, 6).
                                float centerX = (PlaneCoords[plane, 1] - PlaneCoords[plane, 0]) / 2f + PlaneCoords[plane, 0];
                                float centerY = (PlaneCoords[plane, 3] - PlaneCoords[plane, 2]) / 2f + PlaneCoords[plane, 2];
                                if (nUnits == 1) {
                                    gr.DrawEllipse(markPen, new System.Drawing.RectangleF((centerX - XGrmin) * Xint - markRadius, panelRoom.Height - (centerY - YGrmin) * Yint - markRadius, markSize, markSize));
                                } else {
                                    gr.DrawEllipse(markPen, new System.Drawing.RectangleF((centerX / m2Ft - XGrmin) * Xint - markRadius, panelRoom.Height - (centerY / m2Ft - YGrmin) * Yint - markRadius, markSize, markSize));
                                }
                            }
                            // Six numbered points, each drawn when its bFR flag is set and
                            // coloured by clrFR.
                            for (int point = 0; point < 6; point++) {
                                if (bFR[point]) {
                                    markPen.Color = clrFR[point];
                                    // mXw/mYw are offsets from the start of the plane chosen by
                                    // nNumPlane, in the same units as PlaneCoords, so the point
                                    // moves with that plane.
                                    float worldX = mXw[point] + PlaneCoords[nNumPlane[point], 0];
                                    float worldY = mYw[point] + PlaneCoords[nNumPlane[point], 2];
                                    float screenX;
                                    float screenY;
                                    if (nUnits == 1) {
                                        screenX = (worldX - XGrmin) * Xint;
                                        screenY = panelRoom.Height - (worldY - YGrmin) * Yint;
                                    } else {
                                        screenX = (worldX / m2Ft - XGrmin) * Xint;
                                        screenY = panelRoom.Height - (worldY / m2Ft - YGrmin) * Yint;
                                    }
                                    // The selected point gets a larger disc. Each disc is centred
                                    // on the point.
                                    System.Drawing.SolidBrush pointBrush = new System.Drawing.SolidBrush(clrFR[point]);
                                    // Only the point whose index equals nSelFR gets the 11-pixel
                                    // disc; any other value of nSelFR leaves every point at 9
                                    // pixels.
                                    if (point == nSelFR) {
                                        gr.FillEllipse(pointBrush, new System.Drawing.RectangleF(screenX - pointRadius, screenY - pointRadius, selPointSize, selPointSize));
                                    } else {
                                        gr.FillEllipse(pointBrush, new System.Drawing.RectangleF(screenX - boxRadius, screenY - boxRadius, boxSize, boxSize));
                                    }
                                    pointBrush.Dispose();
                                    // Labels run from 1 to 6 and sit 5 pixels right of and below
                                    // the point's centre.
                                    gr.DrawString((point + 1).ToString(), labelFont, System.Drawing.Brushes.Black, new System.Drawing.PointF(screenX + 5f, screenY + 5f));
                                }
                            }
                            // markPen was recoloured for the points, so it is set back to black
                            // before the next plane's end and centre marks.
                            markPen.Color = System.Drawing.Color.Black;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws up to four iso curves, one for each ticked frequency whose bIsoDataGood entry is
        /// true. Curve colours are fixed at red, black, green and blue for columns 0 to 3 of R1sm.
        /// Nothing is drawn while bgWorkerIso is cancelling or before bDataISO is set.
        /// </summary>
        private void DrawIso(System.Drawing.Graphics gr) {
            if (bgWorkerIso.CancellationPending) {
                return;
            }
            if (!bDataISO) {
                return;
            }
            // StAng is updated on every call that gets past the two checks, even if no frequency
            // is then drawn.
            StAng = 15 - SpData.IPValue[6];
            if (chbFreq1.Checked && bIsoDataGood[0]) {
                using (System.Drawing.Pen redPen = new System.Drawing.Pen(System.Drawing.Color.Red)) {
                    redPen.Width = 2f;
                    // The curve index given to DrawISObar picks the R1sm column; nGrSt and nGrEnd
                    // bound the angle samples used.
                    DrawISObar(gr, redPen, 0, nGrSt, nGrEnd);
                }
            }
            if (chbFreq2.Checked && bIsoDataGood[1]) {
                using (System.Drawing.Pen blackPen = new System.Drawing.Pen(System.Drawing.Color.Black)) {
                    blackPen.Width = 2f;
                    DrawISObar(gr, blackPen, 1, nGrSt, nGrEnd);
                }
            }
            if (chbFreq3.Checked && bIsoDataGood[2]) {
                using (System.Drawing.Pen greenPen = new System.Drawing.Pen(System.Drawing.Color.Green)) {
                    greenPen.Width = 2f;
                    DrawISObar(gr, greenPen, 2, nGrSt, nGrEnd);
                }
            }
            if (chbFreq4.Checked && bIsoDataGood[3]) {
                using (System.Drawing.Pen bluePen = new System.Drawing.Pen(System.Drawing.Color.Blue)) {
                    bluePen.Width = 2f;
                    DrawISObar(gr, bluePen, 3, nGrSt, nGrEnd);
                }
            }
        }

        /// <summary>
        /// Traces one polar curve: sample i lies at angle -BoxAngles[i] and radius R1sm[i, Ind]
        /// around a speaker origin. Visible runs are gathered in points and drawn with DrawLines. A
        /// run begins with the boundary crossing where the curve enters the panel and ends with the
        /// crossing where it leaves. A step whose both ends lie outside draws only the chord
        /// between the two edges it crosses.
        /// </summary>
        private void DrawISObar(System.Drawing.Graphics gr, System.Drawing.Pen pen, int Ind, int nGrSt, int nGrEnd) {
            pen.Width = 2f;
            int count = 0;
            float angle, worldX, worldY, screenX, screenY, prevX, prevY, radius;
            float edgeX = 0f;
            float edgeY = 0f;
            System.Drawing.PointF[] segment = null;
            bool outside = true;
            prevX = 0f;
            prevY = 0f;
            // One slot for each sample. A run spans the samples from the outside one before it to
            // the outside one after it, with the two crossings taking those samples' slots, so it
            // never holds more points than that. With nGrEnd equal to nGrSt the loop is skipped
            // and nothing is drawn.
            System.Drawing.PointF[] points = new System.Drawing.PointF[nGrEnd - nGrSt];
            double edgeT, segT;
            // The four corners define the panel edges as segments for LineSLineS. edgeT is used as
            // the fraction along the first segment passed, scaled by that edge's length.
            System.Drawing.PointF topLeft = new System.Drawing.PointF(0f, 0f);
            System.Drawing.PointF topRight = new System.Drawing.PointF(panelRoom.Width, 0f);
            System.Drawing.PointF bottomLeft = new System.Drawing.PointF(0f, panelRoom.Height);
            System.Drawing.PointF bottomRight = new System.Drawing.PointF(panelRoom.Width, panelRoom.Height);
            System.Drawing.PointF prevPoint, curPoint;
            float originX;
            float originY;
            // The curve is centred on the first ticked speaker; if none is ticked, Sp3X/Sp3Y are
            // used.
            if (chbSp1.Checked) {
                originX = Sp1X;
                originY = Sp1Y;
            } else if (chbSp2.Checked) {
                originX = Sp2X;
                originY = Sp2Y;
            } else {
                originX = Sp3X;
                originY = Sp3Y;
            }
            for (int i = nGrSt; i < nGrEnd; i++) {
                // The angle is negated before use. Example: BoxAngles 90 gives -π/2, so the point
                // lies radius units below the origin in world Y.
                angle = -BoxAngles[i] * DegRad;
                radius = R1sm[i, Ind];
                // When nUnits is 1, the origin is used directly and CalcPoint[0] is scaled by
                // m2Ft. Otherwise the origin plus the polar offset is divided by m2Ft and added to
                // an unscaled CalcPoint[0].
                if (nUnits == 1) {
                    worldX = originX + CalcPoint[0].X * m2Ft + (float)(radius * System.Math.Cos(angle));
                    worldY = originY + CalcPoint[0].Y * m2Ft + (float)(radius * System.Math.Sin(angle));
                } else {
                    worldX = CalcPoint[0].X + (originX + (float)(radius * System.Math.Cos(angle))) / m2Ft;
                    worldY = CalcPoint[0].Y + (originY + (float)(radius * System.Math.Sin(angle))) / m2Ft;
                }
                screenX = (worldX - XGrmin) * Xint;
                screenY = panelRoom.Height - (worldY - YGrmin) * Yint;
                // The test is inclusive, so a point exactly on an edge counts as inside.
                if (screenX >= 0f && screenX <= panelRoom.Width && screenY >= 0f && screenY <= panelRoom.Height) {
                    if (outside) {
                        outside = false;
                        // If the first sample is inside, it starts a run with no entry crossing.
                        if (i == nGrSt) {
                            points[0] = new System.Drawing.PointF(screenX, screenY);
                            count = 1;
                        } else {
                            prevPoint = new System.Drawing.PointF(prevX, prevY);
                            curPoint = new System.Drawing.PointF(screenX, screenY);
                            // The curve is re-entering. The region the previous point lay in
                            // decides which edges to test: for example, beyond the left and above
                            // the top, the top edge is tried first, then the left edge.
                            if (prevX < 0f) {
                                if (prevY < 0f) {
                                    if (LineSLineS(topLeft, topRight, prevPoint, curPoint, out edgeT, out segT)) {
                                        edgeX = (float)(edgeT * panelRoom.Width);
                                        edgeY = 0f;
                                    } else if (LineSLineS(topLeft, bottomLeft, prevPoint, curPoint, out edgeT, out segT)) {
                                        edgeX = 0f;
                                        edgeY = (float)(edgeT * panelRoom.Height);
                                    } else {
                                        // If no tested edge is crossed, the current point itself
                                        // serves as the entry point.
                                        edgeX = screenX;
                                        edgeY = screenY;
                                    }
                                } else if (prevY > panelRoom.Height) {
                                    if (LineSLineS(bottomLeft, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                                        edgeX = (float)(edgeT * panelRoom.Width);
                                        edgeY = panelRoom.Height;
                                    } else if (LineSLineS(topLeft, bottomLeft, prevPoint, curPoint, out edgeT, out segT)) {
                                        edgeX = 0f;
                                        edgeY = (float)(edgeT * panelRoom.Height);
                                    } else {
                                        edgeX = screenX;
                                        edgeY = screenY;
                                    }
                                } else if (LineSLineS(topLeft, bottomLeft, prevPoint, curPoint, out edgeT, out segT)) {
                                    edgeX = 0f;
                                    edgeY = (float)(edgeT * panelRoom.Height);
                                } else {
                                    edgeX = screenX;
                                    edgeY = screenY;
                                }
                            } else if (prevX > panelRoom.Width) {
                                if (prevY < 0f) {
                                    if (LineSLineS(topLeft, topRight, prevPoint, curPoint, out edgeT, out segT)) {
                                        edgeX = (float)(edgeT * panelRoom.Width);
                                        edgeY = 0f;
                                    } else if (LineSLineS(topRight, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                                        edgeX = panelRoom.Width;
                                        edgeY = (float)(edgeT * panelRoom.Height);
                                    } else {
                                        edgeX = screenX;
                                        edgeY = screenY;
                                    }
                                } else if (prevY > panelRoom.Height) {
                                    if (LineSLineS(bottomLeft, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                                        edgeX = (float)(edgeT * panelRoom.Width);
                                        edgeY = panelRoom.Height;
                                    } else if (LineSLineS(topRight, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                                        edgeX = panelRoom.Width;
                                        edgeY = (float)(edgeT * panelRoom.Height);
                                    } else {
                                        edgeX = screenX;
                                        edgeY = screenY;
                                    }
                                } else if (LineSLineS(topRight, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                                    edgeX = panelRoom.Width;
                                    edgeY = (float)(edgeT * panelRoom.Height);
                                } else {
                                    edgeX = screenX;
                                    edgeY = screenY;
                                }
                            } else if (prevY < 0f) {
                                if (LineSLineS(topLeft, topRight, prevPoint, curPoint, out edgeT, out segT)) {
                                    edgeX = (float)(edgeT * panelRoom.Width);
                                    edgeY = 0f;
                                } else {
                                    edgeX = screenX;
                                    edgeY = screenY;
                                }
                            } else if (prevY > panelRoom.Height) {
                                if (LineSLineS(bottomLeft, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                                    edgeX = (float)(edgeT * panelRoom.Width);
                                    edgeY = panelRoom.Height;
                                } else {
                                    edgeX = screenX;
                                    edgeY = screenY;
                                }
                            }
                            // The run starts with the entry crossing followed by the first inside
                            // point.
                            points[0] = new System.Drawing.PointF(edgeX, edgeY);
                            points[1] = new System.Drawing.PointF(screenX, screenY);
                            count = 2;
                        }
                    } else {
                        points[count] = new System.Drawing.PointF(screenX, screenY);
                        count++;
                    }
                } else {
                    // A first sample outside only seeds prevX/prevY; there is no earlier point to
                    // form a segment with.
                    if (i == nGrSt) {
                        prevX = screenX;
                        prevY = screenY;
                        continue;
                    }
                    prevPoint = new System.Drawing.PointF(prevX, prevY);
                    curPoint = new System.Drawing.PointF(screenX, screenY);
                    // The curve is leaving the panel. Edges are tried in the order bottom, top,
                    // left, right; the first crossing is appended and the finished run is drawn.
                    // If none is found, the outside point itself closes the run.
                    if (!outside) {
                        outside = true;
                        if (LineSLineS(bottomLeft, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = (float)(edgeT * panelRoom.Width);
                            edgeY = panelRoom.Height;
                        } else if (LineSLineS(topLeft, topRight, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = (float)(edgeT * panelRoom.Width);
                            edgeY = 0f;
                        } else if (LineSLineS(topLeft, bottomLeft, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = 0f;
                            edgeY = (float)(edgeT * panelRoom.Height);
                        } else if (LineSLineS(topRight, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = panelRoom.Width;
                            edgeY = (float)(edgeT * panelRoom.Height);
                        } else {
                            edgeX = screenX;
                            edgeY = screenY;
                        }
                        points[count] = new System.Drawing.PointF(edgeX, edgeY);
                        count++;
                        segment = new System.Drawing.PointF[count];
                        for (int j = 0; j < count; j++) {
                            segment[j] = points[j];
                        }
                        gr.DrawLines(pen, segment);
                    } else if (LineSLineS(bottomLeft, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                        segment = new System.Drawing.PointF[2];
                        edgeX = (float)(edgeT * panelRoom.Width);
                        edgeY = panelRoom.Height;
                        segment[0] = new System.Drawing.PointF(edgeX, edgeY);
                        if (LineSLineS(topLeft, bottomLeft, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = 0f;
                            edgeY = (float)(edgeT * panelRoom.Height);
                            segment[1] = new System.Drawing.PointF(edgeX, edgeY);
                            gr.DrawLine(pen, segment[0], segment[1]);
                        } else if (LineSLineS(topRight, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = panelRoom.Width;
                            edgeY = (float)(edgeT * panelRoom.Height);
                            segment[1] = new System.Drawing.PointF(edgeX, edgeY);
                            gr.DrawLine(pen, segment[0], segment[1]);
                        } else if (LineSLineS(topLeft, topRight, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = (float)(edgeT * panelRoom.Width);
                            edgeY = 0f;
                            segment[1] = new System.Drawing.PointF(edgeX, edgeY);
                            gr.DrawLine(pen, segment[0], segment[1]);
                        }
                    } else if (LineSLineS(topLeft, topRight, prevPoint, curPoint, out edgeT, out segT)) {
                        segment = new System.Drawing.PointF[2];
                        edgeX = (float)(edgeT * panelRoom.Width);
                        edgeY = 0f;
                        segment[0] = new System.Drawing.PointF(edgeX, edgeY);
                        if (LineSLineS(topLeft, bottomLeft, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = 0f;
                            edgeY = (float)(edgeT * panelRoom.Height);
                            segment[1] = new System.Drawing.PointF(edgeX, edgeY);
                            gr.DrawLine(pen, segment[0], segment[1]);
                        } else if (LineSLineS(topRight, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = panelRoom.Width;
                            edgeY = (float)(edgeT * panelRoom.Height);
                            segment[1] = new System.Drawing.PointF(edgeX, edgeY);
                            gr.DrawLine(pen, segment[0], segment[1]);
                        }
                    } else if (LineSLineS(topLeft, bottomLeft, prevPoint, curPoint, out edgeT, out segT)) {
                        segment = new System.Drawing.PointF[2];
                        edgeX = 0f;
                        edgeY = (float)(edgeT * panelRoom.Height);
                        segment[0] = new System.Drawing.PointF(edgeX, edgeY);
                        if (LineSLineS(topRight, bottomRight, prevPoint, curPoint, out edgeT, out segT)) {
                            edgeX = panelRoom.Width;
                            edgeY = (float)(edgeT * panelRoom.Height);
                            segment[1] = new System.Drawing.PointF(edgeX, edgeY);
                            gr.DrawLine(pen, segment[0], segment[1]);
                        }
                    }
                }
                // The current sample becomes the previous one for the next step's crossing tests.
                prevX = screenX;
                prevY = screenY;
            }
            // Draws a run that was still inside the panel when the samples ran out.
            if (!outside) {
                segment = new System.Drawing.PointF[count];
                for (int k = 0; k < count; k++) {
                    segment[k] = points[k];
                }
                gr.DrawLines(pen, segment);
            }
        }
    }
}
