/*
 * Round indicator control that fills its client area with a lime ellipse when lit and a gray one
 * when not.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvdeDex
{
    /// <summary>
    /// 指示灯控件：IsLightLed为true时亮(绿)，否则灭(灰)
    /// </summary>
    public class LED : Control
    {
        private bool isLightLed = false;

        public bool IsLightLed
        {
            get { return isLightLed; }
            // Invalidate schedules a repaint, so the colour on screen changes as soon as the flag
            // is set.
            set { isLightLed = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(isLightLed ? Color.Lime : Color.Gray))
                e.Graphics.FillEllipse(brush, 0, 0, Width - 1, Height - 1);
            base.OnPaint(e);
        }
    }
}
