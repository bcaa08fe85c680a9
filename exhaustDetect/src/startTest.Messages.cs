/*
 * Small helpers for the startTest form: they set a label's text, center a label horizontally
 * inside a panel, enable or disable a button from any thread by queuing the change onto the form's
 * thread, and map a short test-method key to a four-letter code while storing a matching display
 * name in the form's thisjcffmc field.
 */
using System;
using System.Windows.Forms;
using System.Drawing; 

namespace exhaustDetect
{
    public partial class startTest : Form
    {
        //显示文本
        public void Msg_Show(Label Msgowner, string Msgstr)
        {
            Msgowner.Text = Msgstr;
        }
        //提示信息位置
        public void Msg_Position(Label Msgowner, Panel Msgfather)
        {
            // Uses the label's Width at the moment of the call, so set the text first if the width
            // follows it. Example: panel 400, label 100 gives X = (400 - 100) / 2 = 150, and Y is
            // kept.
            if (Msgowner.Width < Msgfather.Width)
            {
                Msgowner.Location = new System.Drawing.Point((Msgfather.Width - Msgowner.Width) / 2, Msgowner.Location.Y);
            }
            else
            {
                // A label as wide as or wider than the panel is pinned to the left edge rather
                // than given a negative X.
                Msgowner.Location = new System.Drawing.Point(0, Msgowner.Location.Y);
            }
        }

        #region （控制使用按钮）
        /// <summary>
        /// 跨线程设置button的enable属性
        /// </summary>
        /// <param name="button"></param>
        /// <param name="buttonEnable"></param>
        public void enableButton(Button button, Boolean buttonEnable)
        {
            // BeginInvoke queues button_enable on the form's UI thread and returns without
            // waiting, so the Enabled change happens later.
            this.BeginInvoke(new wtbe(button_enable), new object[] { button, buttonEnable });
        }
        public void button_enable(Button button, Boolean buttonEnable)
        {
            button.Enabled = buttonEnable;
        }
        #endregion
        //外观检查被暂停判定标准
        private String getWgJcffByID(String id)
        {
            // An unrecognized id, or null, returns this empty string and leaves thisjcffmc
            // unchanged.
            String jcffid = "";
            // String switch matching is exact and case-sensitive, so "vmas" does not match.
            switch (id)
            {
                case "VMAS":
                    {
                        jcffid = "VMAS";
                        thisjcffmc = "简易瞬态工况法";
                        break;
                    }//VMAS
                case "ASM":
                    {
                        jcffid = "VASM";
                        thisjcffmc = "稳态工况法";
                        break;
                    }//VASM
                case "SDS":
                    {
                        jcffid = "VTIE";
                        thisjcffmc = "双怠速法";
                        break;
                    }//VTIE
                case "SDSM":
                    {
                        // SDS and SDSM share the same display name but map to different codes.
                        jcffid = "MDIS";
                        thisjcffmc = "双怠速法";
                        break;
                    }//MDIS
                case "JZJS":
                    {
                        jcffid = "VLUG";
                        thisjcffmc = "加载减速法"; 
                        break;
                    }//VLUG
                case "ZYJS":
                    {
                        jcffid = "VFLM";
                        thisjcffmc = "不透光烟度";
                        break;
                    }//VFLM
                case "LZ":
                    {
                        jcffid = "VFTM";
                        thisjcffmc = "滤纸烟度法";
                        break;
                    }//VFTM
                case "LZN":
                    {
                        jcffid = "LFTM";
                        thisjcffmc = "滤纸烟度法(农)";
                        break;
                    }//LFTM
            }
            return jcffid;
        }

    }
}
