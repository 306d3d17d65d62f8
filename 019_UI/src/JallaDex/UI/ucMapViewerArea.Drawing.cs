using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using GeoClasses;

namespace JallaDex.UI
{
    public partial class ucMapViewerArea : UserControl
    {
        /// <summary>
        /// 지도 화면에 위경도 눈금선과 눈금 값을 그린다.
        /// </summary>
        private void DrawGraticule(Graphics g, ProgressWorker worker, MapDrawState drawState, Font dateFont, SolidBrush dateFontBrush, Pen dateFontGridPen)
        {
            object iMap = drawState.Overlay;
            MapControl2 mapControl = drawState.MapControl;
            float width = drawState.Width;
            float height = drawState.Height;

            BorderFrameMap BoundingMap = mapControl.CreateBorderFrame(width, height, iMap);
            if (BoundingMap == null)
            {
                return;
            }

            double lngStep = 180d;
            double latStep = 90d;
            PointDouble originPoint = new PointDouble();
            PointDouble tmpPoint = new PointDouble();
            int latCount = borderXCoords.Length / 2;
            int lngCount = borderYCoords.Length / 2;

            mapControl.DrawObject(borderXCoords[0], borderXCoords[1], originPoint, iMap);

            // 화면에서 64픽셀을 넘는 첫 간격을 경도 눈금 간격으로 사용한다.
            for (int tmpIdx = 1; tmpIdx < lngCount - 1; tmpIdx++)
            {
                mapControl.DrawObject(borderYCoords[2 * tmpIdx], borderYCoords[2 * tmpIdx + 1], tmpPoint, iMap);
                if (tmpPoint.Longitude - originPoint.Longitude > 64d)
                {
                    lngStep = borderYCoords[2 * tmpIdx + 1];
                    break;
                }
            }

            // 화면에서 64픽셀을 넘는 첫 간격을 위도 눈금 간격으로 사용한다.
            for (int tmpIdx = 1; tmpIdx < latCount - 1; tmpIdx++)
            {
                mapControl.DrawObject(borderXCoords[2 * tmpIdx], borderXCoords[2 * tmpIdx + 1], tmpPoint, iMap);
                if (originPoint.Latitude - tmpPoint.Latitude > 64d)
                {
                    latStep = borderXCoords[2 * tmpIdx];
                    break;
                }
            }

            dateFontGridPen.Color = drawState.BackgroundColor;
            dateFontGridPen.Width = 1f;
            dateFontGridPen.DashStyle = DashStyle.Dash;

            double lng = Math.Ceiling(BoundingMap.minLng / lngStep) * lngStep;
            while (lng <= BoundingMap.maxLng)
            {
                if (worker.PollProgress())
                {
                    return;
                }

                mapControl.DrawObject(0d, lng, originPoint, iMap);
                float x = (float)originPoint.Longitude;

                g.DrawLine(dateFontGridPen, x, 0f, x, height);

                if (x > (width - 48f))
                {
                    break;
                }

                double degree = Math.Abs(lng);

                string lngDegree;
                if (lngStep >= 1d)
                {
                    lngDegree = string.Format(StringTable.Lookup(10995), (int)degree);
                }
                else
                {
                    int integerPart = (int)degree;
                    int decimalPart = (int)((degree - integerPart) * 60d + 0.5);
                    if (decimalPart == 60)
                    {
                        integerPart += 1;
                        decimalPart = 0;
                    }
                    lngDegree = string.Format(StringTable.Lookup(11003), integerPart, decimalPart);
                }

                g.DrawString(lngDegree, dateFont, dateFontBrush, x + 2f, 2f);
                lng += lngStep;
            }

            double lat = Math.Ceiling(BoundingMap.minLat / latStep) * latStep;
            while (lat <= BoundingMap.maxLat)
            {
                if (worker.PollProgress())
                {
                    return;
                }

                mapControl.DrawObject(lat, 0d, originPoint, iMap);
                float y = (float)originPoint.Latitude;

                g.DrawLine(dateFontGridPen, 0f, y, width, y);

                if ((height - y) > 15f)
                {
                    double degree = Math.Abs(lat);

                    string latDegree;
                    if (latStep >= 1d)
                    {
                        latDegree = string.Format(StringTable.Lookup(10995), (int)degree);
                    }
                    else
                    {
                        int integerPart = (int)degree;
                        int decimalPart = (int)((degree - integerPart) * 60d + 0.5);
                        if (decimalPart == 60)
                        {
                            integerPart += 1;
                            decimalPart = 0;
                        }
                        latDegree = string.Format(StringTable.Lookup(11003), integerPart, decimalPart);
                    }

                    g.DrawString(latDegree, dateFont, dateFontBrush, 2f, y + 2f);
                }
                lat += latStep;
            }
        }

        /// <summary>
        /// 지도 화면 우측 상단에 지도 레벨을 그린다.
        /// </summary>
        private void DrawMapLevelLabel(Graphics g, string suffix, MapDrawState drawState, Font font, SolidBrush brush)
        {
            string sLevel = string.Format(StringTable.Lookup(10985), titleMapLevel, drawState.MapControl.GetItemCount(drawState.Overlay));

            if (drawState.MapControl.GetItemIndex(drawState.Overlay) < 0)
            {
                sLevel += StringTable.Lookup(10967);
            }

            if (!string.IsNullOrEmpty(suffix))
            {
                sLevel += suffix;
            }

            SizeF levelSize = g.MeasureString(sLevel, font);
            g.DrawString(sLevel, font, brush, drawState.Width - 5 - levelSize.Width, 20f);
        }

        /// <summary>
        /// 지도 화면 좌측 상단에 방위 표시와 축척 막대를 그린다.
        /// </summary>
        private void DrawScaleBar(Graphics g, ProgressWorker worker, MapDrawState drawState, Font font, SolidBrush brush, Pen pen)
        {
            if (worker.PollProgress())
            {
                return;
            }

            object iMap = drawState.Overlay;
            MapControl2 mf = drawState.MapControl;

            double initialZoom = mf.InitialZoom;
            PointDouble pt = mf.ConvertScreenPoint(drawState.Width, drawState.Height, iMap);
            double lng1 = pt.Longitude;
            double lat1 = pt.Latitude;

            if ((lng1 == 0d) || (lat1 == 0d))
            {
                return;
            }

            double cmLng1 = lng1 * 100d;
            string sDisplaycmLng1;
            if (cmLng1 < 1d)
            {
                sDisplaycmLng1 = string.Format(StringTable.Lookup(10965), cmLng1);
            }
            else if (cmLng1 < 10d)
            {
                sDisplaycmLng1 = string.Format(StringTable.Lookup(10959), cmLng1);
            }
            else
            {
                sDisplaycmLng1 = string.Format(StringTable.Lookup(10946), cmLng1);
            }

            g.DrawString(sDisplaycmLng1, font, brush, 5f, 20f);

            double tmpLng1 = scaleDistances[0];
            double tmpLat1 = scaleDistances[0];
            double tmpPixel1 = initialZoom * tmpLng1 / lng1;
            double tmpmin1 = initialZoom;
            double tmpmax1 = initialZoom * 5d;

            for (int i = 0; i < scaleDistances.Length; i++)
            {
                double tmpValue2 = scaleDistances[i];
                double tmpPixel3 = initialZoom * tmpValue2 / lng1;

                if (tmpmin1 <= tmpPixel3 && tmpPixel3 <= tmpmax1)
                {
                    tmpPixel1 = tmpPixel3;
                    tmpLat1 = tmpLng1 = tmpValue2;
                }
            }

            if (tmpPixel1 > tmpmax1)
            {
                tmpPixel1 = tmpmax1;
                tmpLat1 = tmpLng1 = tmpPixel1 * lng1 / initialZoom;
            }

            double tmpLat3 = initialZoom * tmpLat1 / lat1;

            float baseY = 40f;
            float baseX = 5f;

            double ldRotationArcTg = mf.GetMinLatitude(iMap);
            double ldRotateArctanTg = 180d - mf.GetMaxLatitude(iMap);

            double ldRotationinRadian = ldRotationArcTg * (Math.PI / 180d);
            double ldRotateArctanInRadian = ldRotateArctanTg * (Math.PI / 180d);

            double offsetToNorthUp = tmpPixel1 * Math.Sin(ldRotationinRadian + ldRotateArctanInRadian);
            double offsetLateral = tmpPixel1 * Math.Cos(ldRotationinRadian + ldRotateArctanInRadian);

            double offsetToNorthUp1 = tmpLat3 * Math.Sin(ldRotationinRadian);
            double offsetLateral1 = tmpLat3 * Math.Cos(ldRotationinRadian);

            float startX = baseX;
            float startY = baseY;
            float northEndX = (float)(startX + offsetToNorthUp);
            float northEndY = (float)(startY - offsetLateral);
            float lateralEndX = (float)(startX - offsetToNorthUp1);
            float lateralEndY = (float)(startY + offsetLateral1);

            float LeftMostA = startX < northEndX ? startX : northEndX;
            LeftMostA = LeftMostA < lateralEndX ? LeftMostA : lateralEndX;
            float LeftMostB = startY < northEndY ? startY : northEndY;
            LeftMostB = LeftMostB < lateralEndY ? LeftMostB : lateralEndY;
            float NeedOffsetX = baseX - LeftMostA;
            float NeedOffsetY = baseY - LeftMostB;

            startX += NeedOffsetX;
            northEndX += NeedOffsetX;
            lateralEndX += NeedOffsetX;
            startY += NeedOffsetY;
            northEndY += NeedOffsetY;
            lateralEndY += NeedOffsetY;

            Color fillColor = brush.Color;
            if (((30 * fillColor.R) + (59 * fillColor.G) + (11 * fillColor.B)) < 12800)
                pen.Color = Color.Black;
            else
                pen.Color = Color.White;

            pen.Width = 4f;
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Flat;
            pen.DashStyle = DashStyle.Solid;
            float LineStartPointX = startX + .5f;
            float LineStartPointY = startY + .5f;

            g.DrawLine(pen, LineStartPointX, LineStartPointY, northEndX + .5f, northEndY + .5f);

            g.DrawLine(pen, LineStartPointX, LineStartPointY, lateralEndX + .5f, lateralEndY + .5f);

            pen.Width -= 2f;
            if (pen.Color == Color.Black)
                pen.Color = Color.White;
            else
                pen.Color = Color.Black;

            northEndX = (float)(startX + offsetToNorthUp / 2d);
            northEndY = (float)(startY - offsetLateral / 2d);
            lateralEndX = (float)(startX - offsetToNorthUp1 / 2d);
            lateralEndY = (float)(startY + offsetLateral1 / 2d);

            g.DrawLine(pen, LineStartPointX, LineStartPointY, northEndX + .5f, northEndY + .5f);

            g.DrawLine(pen, LineStartPointX, LineStartPointY, lateralEndX + .5f, lateralEndY + .5f);

            string drawingMeter;
            if (tmpLng1 >= 1000d)
            {
                drawingMeter = string.Format(StringTable.Lookup(10913), tmpLng1 / 1000d, titleKiloMeter);
            }
            else if (tmpLng1 >= 1d)
            {
                if (tmpLng1 < 5d)
                {
                    drawingMeter = string.Format(StringTable.Lookup(10926), tmpLng1, titleMeter);
                }
                else
                {
                    drawingMeter = string.Format(StringTable.Lookup(10913), tmpLng1, titleMeter);
                }
            }
            else
            {
                drawingMeter = string.Format(StringTable.Lookup(10932), tmpLng1 * 100d, titleCentiMeter);
            }

            SizeF sizeMeters = g.MeasureString(drawingMeter, font);

            Matrix saveTransform = g.Transform.Clone();
            g.TranslateTransform(LineStartPointX, LineStartPointY);

            g.RotateTransform((float)(ldRotationArcTg + ldRotateArctanTg - 90d));

            g.DrawString(StringTable.Lookup(10907), font, brush, 2f, 2f);

            g.DrawString(drawingMeter, font, brush, (float)(tmpPixel1 - sizeMeters.Width), 2f);

            g.Transform = saveTransform;
        }

        /// <summary>
        /// 현재 표시되고 있는 툴팁을 닫고 툴팁 타이머를 멈춘다.
        /// </summary>
        private void HideTooltip()
        {
            if (hintController == null)
            {
                return;
            }
            hintController.HideHint();
            hintController = null;
            hideTimer.Enabled = false;
            delayTimer.Enabled = false;
        }

        /// <summary>
        /// 툴팁 타이머를 다시 시작한다. 파라미터가 false면 지연 타이머도 다시 시작한다.
        /// </summary>
        private void SetHintTimers(bool aZp)
        {
            hideTimer.Tag = aZp;

            hideTimer.Enabled = false;
            hideTimer.Enabled = true;

            if (!aZp)
            {
                delayTimer.Enabled = false;
                delayTimer.Enabled = true;
            }
        }

        /// <summary>
        /// 주어진 화면 좌표 근처에 툴팁을 표시한다.
        /// </summary>
        private void ShowHint(Image aImg, string aStoolTip, string aStitle, float adX, float aDY)
        {
            if (hintController != null)
            {
                hintController.HideHint();
            }

            hintController = pendingController;

            Point sPoint = PointToScreen(new Point((int)adX, (int)aDY)); // 화면 절대좌표로 변환한다.

            Screen currentScreen = Screen.FromPoint(sPoint);
            Rectangle workingRectangle = currentScreen.WorkingArea;

            adX = sPoint.X - workingRectangle.X;
            aDY = sPoint.Y - workingRectangle.Y;

            int halfWidth = workingRectangle.Width >> 1;
            int halfHeight = workingRectangle.Height >> 1;

            int ldOffSet = 10;

            ToolTipLocation locationR = ToolTipLocation.TopLeft;

            // 위/아래
            if (aDY < halfHeight)
            { // 위쪽 마우스
                // 좌/우
                if (adX < halfWidth)
                {
                    locationR = ToolTipLocation.BottomRight;
                    sPoint.X -= ldOffSet;
                }
                else
                {
                    locationR = ToolTipLocation.BottomLeft;
                    sPoint.X += ldOffSet;
                }
                sPoint.Y -= (ldOffSet * 2);
            }
            else
            {
                // 좌/우
                if (adX < halfWidth)
                {
                    locationR = ToolTipLocation.TopRight;
                    sPoint.X -= ldOffSet;
                }
                else
                {
                    locationR = ToolTipLocation.TopLeft;
                    sPoint.X += ldOffSet;
                }
            }

            if (aImg != null)
            {
                superTipArgs.Title.Text = aStitle;
                superTipArgs.Contents.Text = aStoolTip;
                superTipArgs.Contents.Image = aImg;

                superTip.Setup(superTipArgs);

                hintArgs.SuperTip = superTip;
            }
            else
            {
                hintArgs.SuperTip = null;
                hintArgs.ToolTip = aStoolTip;
                hintArgs.Title = aStitle;
            }
            hintArgs.ToolTipLocation = locationR;
            hintArgs.ShowBeak = true;   // 툴팁 화살표

            hintController.ShowHint(hintArgs, sPoint);
        }

        /// <summary>
        /// 주어진 모장비 속성값 중 필터 속성에 대해 해당되는 조건의 값을 반환한다.
        /// </summary>
        /// <param name="values">장비 속성값 식별자(PRMCD)로 구성된 사전</param>
        /// <param name="prmStatuses">장비 속성값 식별자(PRMCD)로 구성된 사전</param>
        /// <param name="devSpecPrm">장비 속성 필터</param>
        /// <param name="outValue">필터 속성에 대한 상태값</param>
        /// <returns>업무분류에 따라 설정된 값</returns>
        private static object ResolveSwitchStatus(SortedDictionary<string, object> values, SortedDictionary<string, DevSwitchPrmStatusInfo> prmStatuses, DevPrmInfo devSpecPrm, out object outValue)
        {
            string key = FormatParamName(devSpecPrm, true);
            DevSwitchPrmStatusInfo evaluatedPrm = null;
            if (values.TryGetValue(key, out outValue))
            {
                if (prmStatuses != null)
                    prmStatuses.TryGetValue(key, out evaluatedPrm);

                if (evaluatedPrm != null && !string.IsNullOrWhiteSpace(evaluatedPrm.description))
                    return evaluatedPrm;

                return outValue;
            }
            else
            {
                return null;
            }
        }
    }
}
