/*
 * Lets the user pick a staff member's name and, on confirm, stores it in the shared
 * mainPanel.nowUser.userName. When the form loads, init_staff fills the combo box from a source
 * chosen by mainPanel.isNetUsed and mainPanel.NetMode. Depending on the mode, that source is a
 * list already held in memory by mainPanel or ZYWebControl, a web call through jxsr_web_control,
 * or a staff query by post through logininfcontrol or hyDatabaseInter. Several branches also
 * preselect a default or the first entry. Cancel closes the form without touching the shared user.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SYS_DAL;
using SYS_MODEL;

namespace exhaustDetect
{
    public partial class bdzjuser : Form
    {
        public bdzjuser()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Used only to turn a post name into its POSTID before the staff is looked up by post.
        /// </summary>
        baseControl basecontrol = new baseControl();

        /// <summary>
        /// The check is on Text, not on SelectedItem, so any non-empty text in the combo box is
        /// accepted as the name, including text that matches no item.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (comboBoxCzy.Text == "")
            {
                MessageBox.Show("请选择登录员");
            }
            else
            {
                // mainPanel.nowUser is static shared state, and this assignment is the only way
                // the choice leaves the form.
                mainPanel.nowUser.userName = comboBoxCzy.Text;
                this.Close();
            }
        }

        /// <summary>
        /// Closing here leaves mainPanel.nowUser exactly as it was.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The first matching branch wins, and every networked branch also needs
        /// mainPanel.isNetUsed. Items are added without clearing, so the method relies on running
        /// once per form instance.
        /// </summary>
        private void init_staff() //初始化人员信息
        {
            // If NetMode matches but AREA is not one of the five listed values, the later branches
            // cannot match either, and control falls through to the local staff query in the final
            // else.
            if (mainPanel.isNetUsed && mainPanel.NetMode == "东软联网" &&
                (mainPanel.neusoftsocketinf.AREA == "云南昭通" || mainPanel.neusoftsocketinf.AREA == "V3.01" || mainPanel.neusoftsocketinf.AREA == "V4.0" || mainPanel.neusoftsocketinf.AREA == "V5.0" || mainPanel.neusoftsocketinf.AREA == "辽宁营口"))
            {
                // One AREA value reads the driver-name list. The other four read the operator-name
                // list, which makes the V4.0/V5.0 branch fill the same items as the V3.01 branch.
                if (mainPanel.neusoftsocketinf.AREA == "云南昭通")
                {
                    for (int i = 0; i < mainPanel.NeusoftDriverNameList.Count; i++)
                    {
                        comboBoxCzy.Items.Add(mainPanel.NeusoftDriverNameList[i]);
                    }
                }
                else if (mainPanel.neusoftsocketinf.AREA == "V3.01" || mainPanel.neusoftsocketinf.AREA == "辽宁营口")
                {
                    for (int i = 0; i < mainPanel.NeusoftOperatorNameList.Count; i++)
                    {
                        comboBoxCzy.Items.Add(mainPanel.NeusoftOperatorNameList[i]);
                    }
                }
                else if (mainPanel.neusoftsocketinf.AREA == "V4.0" || mainPanel.neusoftsocketinf.AREA == "V5.0")
                {
                    for (int i = 0; i < mainPanel.NeusoftOperatorNameList.Count; i++)
                    {
                        comboBoxCzy.Items.Add(mainPanel.NeusoftOperatorNameList[i]);
                    }
                }
            }
            else if (mainPanel.isNetUsed && mainPanel.NetMode == "安徽联网")
            {
                for (int i = 0; i < mainPanel.syncinf.operatorlist.Count; i++)
                {
                    comboBoxCzy.Items.Add(mainPanel.syncinf.operatorlist[i].operatorname);
                }
            }
            else if (mainPanel.isNetUsed && mainPanel.NetMode == "红河州联网")
            {
                for (int i = 0; i < mainPanel.hhzpersonlist.Count; i++)
                {
                    comboBoxCzy.Items.Add(mainPanel.hhzpersonlist[i].name);
                }
            }
            else if (mainPanel.isNetUsed && mainPanel.NetMode == "喜邦联网")
            {
                for (int i = 0; i < mainPanel.xb_user_list.Count; i++)
                {
                    comboBoxCzy.Items.Add(mainPanel.xb_user_list[i].emp_name);
                }
                // When default_czy is among the loaded names it is shown; otherwise the first name
                // is selected. An empty list leaves no selection.
                if (comboBoxCzy.Items.Count > 0)
                {
                    if (comboBoxCzy.Items.Contains(mainPanel.xbwebinf.default_czy))
                        comboBoxCzy.Text = mainPanel.xbwebinf.default_czy;
                    else
                        comboBoxCzy.SelectedIndex = 0;
                }
            }
            else if (mainPanel.isNetUsed && mainPanel.NetMode == "云景联网")
            {
                // useLocalStaff chooses between the list held in memory and a query of the local
                // staff table.
                if (!mainPanel.yjsocketinf.useLocalStaff)
                {
                    for (int i = 0; i < mainPanel.yjstafflist.Count; i++)
                    {
                        comboBoxCzy.Items.Add(mainPanel.yjstafflist[i].Name);
                    }
                }
                else
                {
                    // Resolves the post to its ID first, because getStaffByPost filters by that ID
                    // and not by the name.
                    String post = basecontrol.getIDByName("操作员", "职位", "POSTID");
                    DataTable dtStaff = mainPanel.logininfcontrol.getStaffByPost(post);       //自定义查询人员列表
                    for (int i = 0; i < dtStaff.Rows.Count; i++)
                    {
                        comboBoxCzy.Items.Add(dtStaff.Rows[i]["NAME"].ToString());
                    }
                    if (comboBoxCzy.Items.Count > 0)
                        comboBoxCzy.SelectedIndex = 0;
                }
            }
            else if (mainPanel.isNetUsed && mainPanel.NetMode == "龙游联网")
            {
                String post = basecontrol.getIDByName("操作员", "职位", "POSTID");
                DataTable dtStaff = mainPanel.logininfcontrol.getStaffByPost(post);       //自定义查询人员列表
                for (int i = 0; i < dtStaff.Rows.Count; i++)
                {
                    comboBoxCzy.Items.Add(dtStaff.Rows[i]["NAME"].ToString());
                }
                if (comboBoxCzy.Items.Count > 0)
                    comboBoxCzy.SelectedIndex = 0;
            }            
            else if (mainPanel.isNetUsed && mainPanel.NetMode == "江西上饶联网")
            {
                comboBoxCzy.Visible = true;
                labelCzy.Visible = true;

                // GetUserInfo may leave dt null, and the null check below covers that case.
                DataTable dt = null;
                mainPanel.jxsr_web_control.GetUserInfo(out dt);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
	                    // Each item combines two fields, for example name "Wang" and staffNo "012"
	                    // give "Wang_012". That whole string becomes nowUser.userName.
	                    comboBoxCzy.Items.Add(dt.Rows[i]["name"].ToString() + "_" + dt.Rows[i]["staffNo"].ToString());
                    }
                }

                if (comboBoxCzy.Items.Count > 0)
                    comboBoxCzy.SelectedIndex = 0;
            }
            else if (mainPanel.isNetUsed && mainPanel.NetMode == "潍坊联网")
            {
                // This branch queries a different post name than the branches above that use the
                // same query.
                String post = basecontrol.getIDByName("引车员", "职位", "POSTID");
                DataTable dtStaff = mainPanel.logininfcontrol.getStaffByPost(post);       //自定义查询人员列表
                for (int i = 0; i < dtStaff.Rows.Count; i++)
                {
                    comboBoxCzy.Items.Add(dtStaff.Rows[i]["NAME"].ToString());
                }
                // The current user's name is preselected instead of the first item. Because the
                // text is set directly, it appears even when the name is not among the items.
                comboBoxCzy.Text = mainPanel.nowUser.userName;
            }
            else if (mainPanel.isNetUsed && mainPanel.NetMode == "真远科技联网")
            {
                // Reads the static user list on ZYWebControl rather than a list held by mainPanel.
                for (int i = 0; i < ZYWebClient.ZYWebControl.ZY_user.Count; i++)
                {
                    comboBoxCzy.Items.Add(ZYWebClient.ZYWebControl.ZY_user[i].xm);
                }
                if (comboBoxCzy.Items.Count > 0)
                {
                    if (comboBoxCzy.Items.Contains(mainPanel.zywebinf.default_czy))
                        comboBoxCzy.Text = mainPanel.zywebinf.default_czy;
                    else
                        comboBoxCzy.SelectedIndex = 0;
                }
            }
            else
            {
                // This is the fallback when networking is off or NetMode matches no branch.
                // useHyDatabase picks the staff source.
                if (!mainPanel.useHyDatabase)
                {
                    String post = basecontrol.getIDByName("引车员", "职位", "POSTID");
                    DataTable dtStaff = mainPanel.logininfcontrol.getStaffByPost(post);       //自定义查询人员列表
                    for (int i = 0; i < dtStaff.Rows.Count; i++)
                    {
                        comboBoxCzy.Items.Add(dtStaff.Rows[i]["NAME"].ToString());
                    }
                    if (comboBoxCzy.Items.Count > 0)
                        comboBoxCzy.SelectedIndex = 0;
                }
                else
                {
                    // The group ID comes from the userGroupHy lookup keyed by post name, and rows
                    // from this source use the EMP_NAME column instead of NAME.
                    String group = mainPanel.userGroupHy["引车员"];
                    DataTable dtStaff = new DataTable();
                    hyDatabaseInter.readUserByGourpID(group, out dtStaff);       //自定义查询人员列表
                    for (int i = 0; i < dtStaff.Rows.Count; i++)
                    {
                        comboBoxCzy.Items.Add(dtStaff.Rows[i]["EMP_NAME"].ToString());
                    }
                    if (comboBoxCzy.Items.Count > 0)
                        comboBoxCzy.SelectedIndex = 0;
                }
            }
        }


        /// <summary>
        /// Filling the list at Load means the shared lists and settings are read only when the form
        /// is shown, not when it is constructed.
        /// </summary>
        private void bdzjuser_Load(object sender, EventArgs e)
        {
            init_staff();
        }
    }
}
