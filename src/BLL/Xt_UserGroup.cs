/*
 * Creates or edits one user group (role) row in System_UserGroup and its member rows in
 * System_UserGroupInfo. The caller sets InputMode and HGroupID before the form loads. On load,
 * those two values decide whether the text fields are filled from the stored row and how operators
 * from Gy_Czygl are split between the member list LbYes and the non-member list LbNo. The arrow
 * buttons move "code-name" strings between the two lists. OK validates the input, then in one
 * transaction writes the group row and replaces its member rows with the codes taken from LbYes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Pub_Class;
using SQLHelper;
using BLL;

namespace BLL
{
    public partial class Xt_UserGroup : System.Windows.Forms.Form
    {
        public Xt_UserGroup()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

      

        private void Xt_UserGroup_Load(object sender, System.EventArgs e)
        {
            // Display only adds items, so both lists are emptied first; Init runs before Display
            // so the text fields are filled before the lists are built.
            lblError.Text="";
            LbYes.Items.Clear();
            LbNo.Items.Clear();
            Init();
            Display();
        }
        private void Display()
        {
            try
            {
                ClsCN Cn = new ClsCN();
                DataSet DS = new DataSet();
                
                int i;
               
                // In Add mode every operator starts in LbNo and LbYes stays empty. Each item is
                // built as "code-name"; for example, code "001" and name "Li" give "001-Li", which
                // Get_Code later splits back to "001".
                if ( this.InputMode == ClsPub.Enum_InputMode.Add)
                {
                    DS = Cn.RunProcReturn("select Czybm,Czymc from  Gy_Czygl order by Czymc", "Gy_Czygl", ref ClsPub.sExeReturnInfo);
                    if(DS == null)
                    {
                        MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                        return;
                    }
                    for (i = 0; i <= DS.Tables[0].Rows.Count - 1; i++)
                    {
                        LbNo.Items.Add(DS.Tables[0].Rows[i][0].ToString().Trim() + "-" + DS.Tables[0].Rows[i][1].ToString().Trim());
                    }
                }
                else
                { 
                    // In edit mode, operators whose code is not among the group's userid rows go
                    // to LbNo, and the IN query below puts the rest in LbYes. Each operator
                    // therefore appears in only one list.
                    DS = Cn.RunProcReturn("select Czybm,Czymc from  Gy_Czygl where Czybm not IN (select userid  from  system_UserGroupInfo where Groupid=" + this.HGroupID.ToString() + ")", "Gy_Czygl", ref ClsPub.sExeReturnInfo);
                    if (DS == null)
                    {
                        MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                        return;
                    }
                    if (DS.Tables[0].Rows.Count != 0)
                    {
                        for (i = 0; i <= DS.Tables[0].Rows.Count - 1; i++)
                        {
                            LbNo.Items.Add(DS.Tables[0].Rows[i][0].ToString().Trim() + "-" + DS.Tables[0].Rows[i][1].ToString().Trim());
                        }
                    }
                    DataSet DS1 = new DataSet();
                    DS1 = Cn.RunProcReturn("select Czybm,Czymc from  Gy_Czygl where Czybm IN (select userid  from  system_UserGroupInfo where Groupid='" + this.HGroupID.ToString() + "')", "Gy_Czygl", ref ClsPub.sExeReturnInfo);
                    // If this second query fails, the method returns with LbNo already filled and
                    // LbYes empty.
                    if (DS1 == null)
                    {
                        MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                        return;
                    }
                    if (DS1.Tables[0].Rows.Count != 0)
                    {
                        for (i = 0; i <= DS1.Tables[0].Rows.Count - 1; i++)
                        {
                            LbYes.Items.Add(DS1.Tables[0].Rows[i][0].ToString().Trim() + "-" + DS1.Tables[0].Rows[i][1].ToString().Trim());
                        }
                    }

                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示");
            }

        }
        private void Init()
        {
            // Add mode leaves the text fields blank; any other mode loads the stored group row.
            if(this.InputMode==ClsPub.Enum_InputMode.Add)
            {
               				
            } 
			else
			{
				ShowData(this.HGroupID);
			}

		}
		/// <summary>
		/// Only the first matching row is read; if no row matches, the fields keep their current
		/// text. cmbHLev.Text is assigned directly, so a stored level that is not one of the five
		/// list entries still shows as plain text.
		/// </summary>
		private void ShowData(long HGroupID)
		{
            DataSet DS=new DataSet();
            ClsCN Cn=new ClsCN();
			try
			{
                DS = Cn.RunProcReturn("select * from  System_UserGroup where GroupID=" + HGroupID.ToString(), "System_UserGroup", ref ClsPub.sExeReturnInfo);
                if (DS == null)
                {
                    MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                    return;
                }
                if (DS.Tables[0].Rows.Count != 0)
                {
                    this.txtGroup.Text = DS.Tables[0].Rows[0]["GroupName"].ToString().Trim();
                    this.txtExplain.Text = DS.Tables[0].Rows[0]["Explain"].ToString().Trim();
                    this.cmbHLev.Text = DS.Tables[0].Rows[0]["HLev"].ToString().Trim();

                }
            }
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"提示");
			}


		}

        private void cmdLeft_Click(object sender, System.EventArgs e)
        {
            // SelectionMode is not set, so at most one item can be selected; SelectedIndex is
            // captured before the Add so RemoveAt drops the item that was just copied.
            if (LbNo.SelectedItems.Count > 0)
            {
                int intSelIndex = LbNo.SelectedIndex;
                LbYes.Items.Add(LbNo.SelectedItem.ToString());
                LbNo.Items.RemoveAt(intSelIndex);
             }

        }

        private void cmdAllLeft_Click(object sender, System.EventArgs e)
        {
            if (LbNo.Items.Count > 0)
            {
                int i;
                // Each pass removes index i and then steps i back by one, so the loop always takes
                // the head of the list. With items A, B, C, the head is moved three times, in
                // order, until Count is 0 and the condition 0 <= -1 ends the loop.
                for (i = 0; i <= LbNo.Items.Count - 1; i++)
                {
                    LbYes.Items.Add(LbNo.Items[i].ToString());
                    LbNo.Items.RemoveAt(i);
                    i = i - 1;
                }
            }
        }

        private void cmdRight_Click(object sender, System.EventArgs e)
        {
            if (LbYes.SelectedItems.Count > 0)
            {
                int intSelIndex = LbYes.SelectedIndex;
                LbNo.Items.Add(LbYes.SelectedItem.ToString());
                LbYes.Items.RemoveAt(intSelIndex);
             }

        }

        private void cmdAllRight_Click(object sender, System.EventArgs e)
        {
            if (LbYes.Items.Count > 0)
            {
                int i;
                // This mirrors cmdAllLeft_Click in the other direction and keeps the original
                // order at the end of LbNo.
                for (i = 0; i <= LbYes.Items.Count - 1; i++)
                {
                    LbNo.Items.Add(LbYes.Items[i].ToString());
                    LbYes.Items.RemoveAt(i);
                    i = i - 1;
                }
            }


        }

        /// <summary>
        /// Closing the form saves nothing; only cmdOK_Click writes to the database.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            lblError.Text="";
            DataSet DS=new DataSet();
            ClsCN Cn=new ClsCN();
            // If validation fails, the reason is shown in lblError or a message box and nothing is
            // written.
            if(!Sub_AllowSave()) return;
			
            if(this.InputMode==ClsPub.Enum_InputMode.Add)
            {
                try
                {
                    // The group insert, the ID lookup and the member rewrite share one
                    // transaction, so any exception rolls all of them back together.
                    Cn.BeginTran();
                    Cn.RunProc("insert into  System_UserGroup (GroupName,HLev,Explain) values ('" + this.txtGroup.Text.Replace("'", "''") + "','" +  this.cmbHLev.Text.Replace("'", "''") +"','" +  this.txtExplain.Text.Replace("'", "''") + "')");  
		 
                    // The new GroupID is read back by name. Sub_AllowSave has just rejected names
                    // that already exist, so the first row found is the one inserted here.
                    DS=Cn.RunProcReturn("Select * from  System_UserGroup where GroupName='" + this.txtGroup.Text.Replace("'", "''") + "'","System_UserGroup");
                    if(DS==null || DS.Tables[0].Rows.Count==0)
                    {
                        Cn.RollBack();
                        MessageBox.Show("新增失败！","提示");
                        return;
                    }
                    this.HGroupID=ClsPub.isLong(DS.Tables[0].Rows[0]["GroupID"]);
                    // Any member rows already stored under this ID are cleared before the current
                    // LbYes list is inserted.
                    Cn.RunProc("delete from  System_UserGroupInfo where GroupId=" + this.HGroupID.ToString());
                    for (int i = 0; i <= this.LbYes.Items.Count - 1; i++)
                    {
                        // Only the code part of each item is stored, and single quotes are doubled
                        // before the text is placed in the SQL string.
                        Cn.RunProc("insert into  System_UserGroupInfo (GroupId,UserId) values (" + this.HGroupID.ToString() + ",'" + Get_Code(this.LbYes.Items[i].ToString()).Replace("'", "''") + "')");  
                        
                    }           
                    Cn.Commit();
                }
                catch (Exception err)
                {
                    Cn.RollBack();
                    MessageBox.Show("新增失败！原因：" + err.Message, "提示");
                    return;
                }
                // The form stays open, and InputMode remains Add. Pressing OK again finds the name
                // now exists and reports a duplicate instead of saving.
                this.lblError.Text = "* 新增成功！";


            
			}
			else
			{
                try
                {
                    Cn.BeginTran();
                    // In edit mode no duplicate-name check runs, so the name can be changed to one
                    // that another group already uses.
                    Cn.RunProc("update  System_UserGroup set GroupName='" + this.txtGroup.Text.Replace("'", "''") + "',HLev='" + this.cmbHLev.Text.Replace("'", "''") + "',Explain='" + this.txtExplain.Text.Replace("'", "''") + "' where GroupId=" + this.HGroupID.ToString());
                    // Membership is replaced as a whole. All rows for the group are deleted, then
                    // one row is inserted for each item now in LbYes, so items moved to LbNo are
                    // dropped.
                    Cn.RunProc("delete from  System_UserGroupInfo where GroupId=" + this.HGroupID.ToString());
                    for (int i = 0; i <= this.LbYes.Items.Count - 1; i++)
                    {
                        Cn.RunProc("insert into  System_UserGroupInfo (GroupId,UserId) values (" + this.HGroupID.ToString() + ",'" + Get_Code(this.LbYes.Items[i].ToString()).Replace("'", "''") + "')");

                    }
                    Cn.Commit();
                }
                catch (Exception err)
                {
                    Cn.RollBack();
                    MessageBox.Show("修改失败！原因：" + err.Message, "提示");
                    return;
                }
               
                this.lblError.Text="* 修改成功！";
			}	

		}

        private bool Sub_AllowSave()
        {

            // A name that is empty after trimming is rejected. The other fields, including the
            // level, may be left blank.
            if (this.txtGroup.Text.Trim() == "")
            {
                this.lblError.Text = "* 组名不能为空！";
                return false;
            }
            
            if(this.InputMode==ClsPub.Enum_InputMode.Add)
            {
                DataSet DS=new DataSet();
                ClsCN Cn=new ClsCN();
                // This name check applies only in Add mode. A failed query shows a message box and
                // returns false; a name that already exists sets lblError and returns false.
                DS=Cn.RunProcReturn("select * from  System_UserGroup where GroupName='" + this.txtGroup.Text.Replace("'", "''") + "'","System_UserGroup");
                if(DS==null)
                {
                    MessageBox.Show("新增失败！","提示");
                    return false;
                }
                if(DS.Tables[0].Rows.Count !=0)
                {
                    this.lblError.Text="* 组名重复！";
                    return false;
                }


            }
            return true;


        }

        /// <summary>
        /// Returns the text before the first "-", trimmed. For example, "001-Li" gives "001" and
        /// "001-A-B" also gives "001". A string without "-" yields "0", which is then stored as the
        /// UserId.
        /// </summary>
        private string Get_Code(string sCode)
        {
            sCode = sCode.Trim();
            char cZF;
            cZF = System.Convert.ToChar("-");
            string[] splitstr;
            splitstr = sCode.Split(cZF);
            if (splitstr.Length > 1)
            {
                return splitstr[0].Trim();
            }
            else
            {
                return "0";
            }
        }

        
    }
}
