// Stand-in for CapturePicture.CaptureControl, the camera library, which is not part of this program: calls are logged;
// a capture leaves a plain frame (channel and time) in the file named.
using System;
using Stubs.Platforms;

namespace CapturePicture
{
    public class CaptureControl
    {
        /// <summary>Takes a picture of the channel into the file: a plain frame showing the channel and the time.</summary>
        public void capturePicture(int p1, string frontpic)
        {
            StandInLog.Call("CaptureControl.capturePicture", p1, frontpic);
            using (System.Drawing.Bitmap frame = new System.Drawing.Bitmap(320, 240))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(frame))
            {
                g.Clear(System.Drawing.Color.DimGray);
                g.DrawString("通道" + p1 + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.White, 10, 10);
                frame.Save(frontpic, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        public void stopLiveView(int channel)
        {
            StandInLog.Call("CaptureControl.stopLiveView", channel);
        }

        public void openLiveView(int channel, IntPtr handle)
        {
            StandInLog.Call("CaptureControl.openLiveView", channel, handle);
        }
    }
}
