/*
 * Queries recorded samples from one monthly SQLite file chosen by the begin date, filtered by
 * date, time, gateway and detector, and lists them in Grid1. After each query the rows are parsed
 * back out of the grid into one cache list per detector, and selecting a row plots angle X and
 * angle Y over time for every cached row of that row's detector. SetSetting must run after
 * construction and before a query, because it creates those cache lists, fills the filter combos
 * and sets the language. Double-clicking a row edits its remark. For the current month the edit is
 * posted to the owner MainFrame; for older months this form opens that month's file and updates it
 * directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;//for List
using System.Data.SQLite;//for sqlite
using AxiPlotLibrary;//for iPlot


namespace DrabeZo
{
    public partial class RecordQueryDlg:Form
    {
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox GroupBox_DateTimeSelect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.DateTimePicker dateTimePicker_EndTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_EndDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker_BeginTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_BeginDate;
        private System.Windows.Forms.Label label_EndDate;
        private System.Windows.Forms.Label label_BeginDate;
        private System.Windows.Forms.Label label_BeginTime;
        private System.Windows.Forms.Label label_EndTime;
        private System.Windows.Forms.GroupBox GroupBox_ConditionSelect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label_GateWayID;
        private System.Windows.Forms.Label label_DetectorID;
        private System.Windows.Forms.ComboBox cbBGateWayID;
        private System.Windows.Forms.ComboBox cbBDetectorID;
        private System.Windows.Forms.GroupBox GroupBox_Query;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Label Label_RecordCount;
        private System.Windows.Forms.GroupBox GroupBox_DataOperation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Button btnSaveXls;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Chart control; SetupIplotX gives it two channels, with channel 0 for angle X and channel
        /// 1 for angle Y.
        /// </summary>
        private AxiPlotLibrary.AxiPlotX axiPlotX1_1;
        /// <summary>
        /// Column indices 0 to 11 follow the AddRange order in InitializeComponent, so index 9 is
        /// the RTC column and index 10 is the sample interval.
        /// </summary>
        private System.Windows.Forms.ListView Grid1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        /// <summary>
        /// When checked, each queried row is inserted at the top, so the grid shows the reader's
        /// rows in reverse order.
        /// </summary>
        private System.Windows.Forms.CheckBox chkReverseOrder;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader10;

        /// <summary>
        /// Cast to MainFrame when a current-month remark is edited, so on that path it must be a
        /// MainFrame.
        /// </summary>
        private Form m_Owner;
        private Setting m_setting;
        /// <summary>
        /// Rebuilt on every query around that query's database; it is not used after the query
        /// ends.
        /// </summary>
        private DoserateData m_DoserateData;
        /// <summary>
        /// Index of the last row charted, or -1 before any selection; the double-click editor uses
        /// it to find its row.
        /// </summary>
        private int m_GridSelectIndex;
        /// <summary>
        /// One list per detector node, where detector ID k lives at index k - 1; PushGridDataToList
        /// and MakeChart both index it that way.
        /// </summary>
        private List<CachedDataItemList> m_ListCachedDataItemList;
        private LanguageType m_LanguageType;
        private SystemLanguage m_SystemLanguage;

        /// <summary>
        /// Designer container, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region constructor
        /// <summary>
        /// Controls must exist before events are wired and defaults set, hence this order. Any
        /// failure disposes the half-built form and rethrows.
        /// </summary>
        public RecordQueryDlg()
        {
			try
			{
				//
				// Required for Win Form Designer support
				//
				InitializeComponent();

				BeginEventTable();
				DoInitThreadObject();
			}
			catch
			{
				Dispose();
				throw;
			}
        }
        #endregion

        #region destructor
        /// <summary>
        /// Disposes the designer components only when called with disposing true; the base form is
        /// disposed even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
                    if(components!=null)
                        components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
        #endregion

        #region SetSetting
        /// <summary>
        /// Stores the owner, setting and language, fills the filter combos, sizes the grid and
        /// creates the per-detector caches.
        /// </summary>
        public void SetSetting(Form Owner, Setting defsetting, LanguageType LanguageTypeParam)
        {
            m_Owner=Owner;
            m_setting=defsetting;
            m_LanguageType=LanguageTypeParam;
            m_SystemLanguage=new SystemLanguage(LanguageTypeParam);
            
            // The localized "all" entry is added first so index 0 means no filter. The numbers
            // added after it make index k stand for ID k.
            cbBGateWayID.Items.Add(m_SystemLanguage.m_RecordQueryDlgLanguage.m_CBbItem_All);
            cbBDetectorID.Items.Add(m_SystemLanguage.m_RecordQueryDlgLanguage.m_CBbItem_All);
            // The gateway combo offers only the all entry and gateway 1.
            cbBGateWayID.Items.Add(1);
            for (int i = 0; i < m_setting.GetNodeCount(); i++)
            {
                cbBDetectorID.Items.Add(i + 1);
            }

            cbBGateWayID.SelectedIndex = 0;
            cbBDetectorID.SelectedIndex = 0;

            // Stretches the last column over the space the others leave. For example, if the other
            // columns total 622 and the grid is 643 wide, the last column gets 21. SetupLanguage,
            // called below, then sets fixed widths again.
            int TotalWith=0;
            for (int i = 0; i < (Grid1.Columns.Count - 1); i++)
            {
                TotalWith += Grid1.Columns[i].Width;
            }
            
            Grid1.Columns[Grid1.Columns.Count - 1].Width = Grid1.Width - TotalWith ;

            // The count equals the node count, which is also the number of detector entries in the
            // combo.
            m_ListCachedDataItemList = new List<CachedDataItemList>();
            for (int i = 0; i < m_setting.GetNodeCount(); i++)
            {
                this.m_ListCachedDataItemList.Add(new CachedDataItemList());
            }
            
            // Runs last because it needs m_SystemLanguage, which is created above.
            SetupLanguage();
        }
        #endregion

        #region Event
        /// <summary>
        /// Handlers are attached here in code rather than in InitializeComponent.
        /// </summary>
        private void BeginEventTable()
        {
            this.btnQuery.Click += new EventHandler(this.OnbtnQueryClick);
            this.btnSaveXls.Click += new EventHandler(this.OnbtnSaveXlsClick);
            this.btnReport.Click += new EventHandler(this.OnbtnReportClick);
            this.SizeChanged += new EventHandler(this.OnFormSizeChanged);
            this.Grid1.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.OnGrid1ItemSelectionChanged);
            this.Grid1.DoubleClick +=new EventHandler(this.OnGrid1DoubleClick);
            this.chkReverseOrder.CheckedChanged += new EventHandler(this.OnchkReverseOrderCheckedChanged);
        }

        /// <summary>
        /// Sets form defaults that do not depend on the setting: no selection, time range from
        /// midnight to now, and a hidden progress bar.
        /// </summary>
        private void DoInitThreadObject()
        {
            m_GridSelectIndex = -1;
            // Parsing a bare time yields today's date at 00:00:00; the picker shows only the time
            // part.
            dateTimePicker_BeginTime.Value = DateTime.Parse("0:00:00");
            
            dateTimePicker_EndTime.Value = System.DateTime.Now;
            
            toolStripStatusLabel1.Text = "";
            toolStripProgressBar1.Visible = false;
            // Creates the two chart channels before any row can be selected.
            SetupIplotX();
        }

        /// <summary>
        /// Applies localized texts and the per-language column widths. A width of 0 hides the ID
        /// column. Languages other than English and Chinese keep their current widths.
        /// </summary>
        void SetupLanguage()
        {
            this.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Title;

            this.GroupBox_DateTimeSelect.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_GroupBox_DateTimeSelect;
            this.label_BeginDate.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_BeginDate;
            this.label_EndDate.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_EndDate;
            this.label_BeginTime.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_BeginTime;
            this.label_EndTime.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_EndTime;

            this.GroupBox_ConditionSelect.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_GroupBox_ConditionSelect;
            this.label_GateWayID.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Label_GateWayID;
            this.label_DetectorID.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Label_DetectorID;

            this.GroupBox_Query.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_GroupBox_Query;
            this.btnQuery.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_BtnQueryText;
            this.chkReverseOrder.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_ChkSortText;
            this.Label_RecordCount.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Label_RecordCount;

            this.GroupBox_DataOperation.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_GroupBox_DataOperation;
            this.btnSaveXls.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_BtnSaveAsExcel;
            this.btnReport.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_BtnReportEdit;
            
            this.Grid1.Columns[0].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_ID;
            this.Grid1.Columns[1].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_Date;
            this.Grid1.Columns[2].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_Time;
            this.Grid1.Columns[3].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_GateWayID;
            this.Grid1.Columns[4].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_DetectorID;
            this.Grid1.Columns[5].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_AngleX;
            this.Grid1.Columns[6].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_AngleY;
            this.Grid1.Columns[7].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_Temperature;  
            this.Grid1.Columns[8].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_BatteryVoltage;            
            this.Grid1.Columns[9].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_RTC;
            this.Grid1.Columns[10].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_SampleInterval;
            this.Grid1.Columns[11].Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_Remarks;
            
            if(m_LanguageType==LanguageType.English)
            {
                Grid1.Columns[0].Width= 0;
                Grid1.Columns[1].Width= 78;
                Grid1.Columns[2].Width= 60;
                Grid1.Columns[3].Width= 76;
                Grid1.Columns[4].Width= 72;
                Grid1.Columns[5].Width= 60;
                Grid1.Columns[6].Width= 60;
                Grid1.Columns[7].Width= 60;
                Grid1.Columns[8].Width= 60;
                Grid1.Columns[9].Width= 126;
                Grid1.Columns[10].Width= 96;
                Grid1.Columns[11].Width= 200;
            }
            else if(m_LanguageType==LanguageType.Chinese)
            {
                Grid1.Columns[0].Width= 0;
                Grid1.Columns[1].Width= 78;
                Grid1.Columns[2].Width= 60;
                Grid1.Columns[3].Width= 60;
                Grid1.Columns[4].Width= 60;
                Grid1.Columns[5].Width= 60;
                Grid1.Columns[6].Width= 60;
                Grid1.Columns[7].Width= 60;
                Grid1.Columns[8].Width= 60;
                Grid1.Columns[9].Width= 126;
                Grid1.Columns[10].Width= 60;
                Grid1.Columns[11].Width= 200;
            }
            
            AdjustFont();       
        }

        /// <summary>
        /// adjust the font of control by language.
        /// </summary>
        void AdjustFont()
        {
            // The same Font instance is shared by the panel, the status strip and its label.
            Font StandardFont = null;
            if (m_LanguageType == LanguageType.English) 
            { 
                StandardFont = new Font("Arial", 9, FontStyle.Regular);
            } 
            else if (m_LanguageType == LanguageType.Chinese)
            { 
                StandardFont = new Font("微软雅黑", 9, FontStyle.Regular);
            }
            else
            {
                StandardFont = new Font("宋体", 9, FontStyle.Regular);
            }

            this.tableLayoutPanel1.Font = StandardFont;
            this.statusStrip1.Font = StandardFont;
            this.toolStripStatusLabel1.Font = StandardFont;
        }

        /// <summary>
        /// Repeats the last-column stretch from SetSetting whenever the form size changes.
        /// </summary>
        private void OnFormSizeChanged(object sender, System.EventArgs e)
        {
            int TotalWith=0;
            for (int i = 0; i < (Grid1.Columns.Count - 1) ; i++)
            {
                TotalWith += Grid1.Columns[i].Width;
            }
            Grid1.Columns[Grid1.Columns.Count - 1].Width = Grid1.Width - TotalWith ;
        }

        /// <summary>
        /// Replaces the grid contents and all caches with the rows matching the current filters.
        /// </summary>
        private void OnbtnQueryClick(object sender, System.EventArgs e)
        {
            DateTime BeginTime = dateTimePicker_BeginTime.Value;
            DateTime BeginDate = dateTimePicker_BeginDate.Value;
            DateTime EndDate = dateTimePicker_EndDate.Value;
            DateTime EndTime = dateTimePicker_EndTime.Value;
            // Combo indices, not item values, are passed on: 0 is the all entry and k is ID k.
            int GateWayID = cbBGateWayID.SelectedIndex;
            int DetectorID = cbBDetectorID.SelectedIndex;

            // Only the begin date's year-month file is opened, so a range that spans months still
            // reads from this one file.
            string SQLiteFilename=BeginDate.ToString("yyyy-MM")+".db";
            
            Database SQLDatabase=new Database(DataSource.MR040RealData);  
            SQLDatabase.Open(m_setting.GetSaveDataDir(), SQLiteFilename);
            m_DoserateData=new DoserateData(SQLDatabase);
            
            // The grid and the caches are both emptied before the refill, so they describe only
            // this query.
            Grid1.Items.Clear();
            
            for(int i=0;i<this.m_ListCachedDataItemList.Count;i++)
            {
                this.m_ListCachedDataItemList[i].ClearData();
            }
            
            int RecordCountFromDB = 0;
            SQLiteDataReader Reader=m_DoserateData.QueryData_Condition(BeginDate,EndDate,BeginTime,EndTime,GateWayID,DetectorID);
            // This do-while after a first Read visits each row once. With no rows, the grid stays
            // empty and the count becomes 0.
            if (Reader.Read())
            {
                do
                {
                    // The row ID goes into the first, zero-width column and is kept only for
                    // display and export.
                    long ID = Reader.GetInt64(Reader.GetOrdinal("ID"));
                    ListViewItem RowItem = new ListViewItem(String.Format("{0}", ID), -1);
                    RowItem.UseItemStyleForSubItems = false;

                    // RecordTime is split into a date column and a time column, which
                    // PushGridDataToList and the remark editor later parse back.
                    DateTime RecordTime = Reader.GetDateTime(Reader.GetOrdinal("RecordTime"));
                    RowItem.SubItems.Add(RecordTime.ToString("yyyy-MM-dd"));
                    RecordTime = Reader.GetDateTime(Reader.GetOrdinal("RecordTime"));
                    RowItem.SubItems.Add(RecordTime.ToString("HH:mm:ss"));
                    
                    int RTCTimeErrorFlag = Reader.GetInt32(Reader.GetOrdinal("RTCTimeErrorFlag"));
                    int RTCTimeYear = Reader.GetInt32(Reader.GetOrdinal("RTCTimeYear"));
                    int RTCTimeMonth = Reader.GetInt32(Reader.GetOrdinal("RTCTimeMonth"));
                    int RTCTimeDay = Reader.GetInt32(Reader.GetOrdinal("RTCTimeDay"));
                    int RTCTimeHour = Reader.GetInt32(Reader.GetOrdinal("RTCTimeHour"));
                    int RTCTimeMinute = Reader.GetInt32(Reader.GetOrdinal("RTCTimeMinute"));
                    int RTCTimeSecond = Reader.GetInt32(Reader.GetOrdinal("RTCTimeSecond"));
                    
                    RowItem.SubItems.Add(String.Format("{0}", Reader.GetInt32(Reader.GetOrdinal("GateWayID"))));
                    RowItem.SubItems.Add(String.Format("{0}", Reader.GetInt32(Reader.GetOrdinal("DetectorID"))));
                    // Numbers are shown with four decimals, and the cache parses this text back,
                    // so cached values carry that rounding; for example, 1.23456 becomes "1.2346".
                    RowItem.SubItems.Add(String.Format("{0:F4}", Reader.GetDouble(Reader.GetOrdinal("AngleX"))));
                    RowItem.SubItems.Add(String.Format("{0:F4}", Reader.GetDouble(Reader.GetOrdinal("AngleY"))));
                    RowItem.SubItems.Add(String.Format("{0:F4}", Reader.GetDouble(Reader.GetOrdinal("Temperature"))));
                    RowItem.SubItems.Add(String.Format("{0:F4}", Reader.GetDouble(Reader.GetOrdinal("BatteryVoltage"))));
                    // With error flag 1, the six raw RTC fields are joined without zero padding
                    // and the RTCTime column is not read; otherwise RTCTime is formatted as
                    // two-digit year and time.
                    if(RTCTimeErrorFlag==1)
                    {
                        RowItem.SubItems.Add(String.Format("{0}-{1}-{2} {3}:{4}:{5}", RTCTimeYear, RTCTimeMonth, RTCTimeDay, RTCTimeHour, RTCTimeMinute, RTCTimeSecond));
                    }  
                    else
                    {
                            DateTime RTCTime = Reader.GetDateTime(Reader.GetOrdinal("RTCTime"));
                            RowItem.SubItems.Add(RTCTime.ToString("yy-MM-dd HH:mm:ss"));                        
                    }  
                    RowItem.SubItems.Add(String.Format("{0}", Reader.GetInt32(Reader.GetOrdinal("SampleInterval"))));                                            
                    RowItem.SubItems.Add(Reader.GetString(Reader.GetOrdinal("Remark")));

                    // Inserting at 0 puts the last row read on top.
                    if(chkReverseOrder.Checked)
                        this.Grid1.Items.Insert(0,RowItem);
                    else
                        this.Grid1.Items.Add(RowItem);
     
                    RecordCountFromDB++;
                }while (Reader.Read());
            }
            // The reader and this query's connection are released once the rows are listed.
            Reader.Close();
            SQLDatabase.Dispose();
            
            // The label shows the localized prefix followed by the total row count.
            this.Label_RecordCount.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_Label_RecordCount + String.Format("{0}", RecordCountFromDB);
            // Every detector's cache receives the total count of the whole query, not its own
            // share.
            for (int i = 0; i < this.m_ListCachedDataItemList.Count; i++)
            {
                this.m_ListCachedDataItemList[i].m_CacheDataCount=RecordCountFromDB;
            }
            //Fill ItemList
            this.PushGridDataToList(this.Grid1);
        }

        /// <summary>
        /// Exports the grid to Excel synchronously on the UI thread. The button is disabled and
        /// relabelled while this runs.
        /// </summary>
        private void OnbtnSaveXlsClick(object sender, System.EventArgs e)
        {
            btnSaveXls.Enabled = false;
            btnSaveXls.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_BtnSaveAsExcel_Saving;
            
            toolStripStatusLabel1.ForeColor = Color.Black;
            toolStripStatusLabel1.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_TSStatusLabel_Text_Saving;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Visible = true;
            
            // The exporter is given the progress bar to advance and the language index from the
            // setting.
            LvwToExcel Ex = new LvwToExcel(toolStripProgressBar1, m_setting.GetLanguageIndex());
            Ex.ExportExcel(this.Grid1);
            
            btnSaveXls.Enabled = true;
            btnSaveXls.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_BtnSaveAsExcel;

            // A nonzero error flag means the export failed; the status text turns red.
            if (Ex.GetErrorFlag() != 0)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_TSStatusLabel_Text_SaveError;
            }
            else
            {
                toolStripStatusLabel1.ForeColor = Color.Black;
                toolStripStatusLabel1.Text = m_SystemLanguage.m_RecordQueryDlgLanguage.m_TSStatusLabel_Text_SaveSuccess;
            }
            
            toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// Parses each grid row back into a CachedDataItem and appends it to its detector's list,
        /// keeping the grid's order, which is reversed when reverse order is checked.
        /// </summary>
        void PushGridDataToList(ListView Grid)
        {
            for (int i = 0; i < this.Grid1.Items.Count; i++)
            {
                CachedDataItem CachedDataItemTemp=new CachedDataItem();
                
                ListViewItem.ListViewSubItem ListViewSubItemTemp;
                DateTime DateTimeTemp;
                
                ListViewSubItemTemp = this.Grid1.Items[i].SubItems[1];
                // The time column text comes first, then a space, then the date column text, and
                // the joined string is parsed into one DateTime.
                DateTimeTemp = System.DateTime.Parse(this.Grid1.Items[i].SubItems[2].Text + " " + ListViewSubItemTemp.Text);
                CachedDataItemTemp.m_DateTime = DateTimeTemp;
                
                ListViewSubItemTemp = this.Grid1.Items[i].SubItems[3];
                CachedDataItemTemp.m_GateWayID = System.Convert.ToInt32(ListViewSubItemTemp.Text);
                
                ListViewSubItemTemp = this.Grid1.Items[i].SubItems[4];
                CachedDataItemTemp.m_DetectorID = System.Convert.ToInt32(ListViewSubItemTemp.Text);
                
                ListViewSubItemTemp = this.Grid1.Items[i].SubItems[5];
                CachedDataItemTemp.m_AngleX_Float = System.Convert.ToSingle(ListViewSubItemTemp.Text);
                
                ListViewSubItemTemp = this.Grid1.Items[i].SubItems[6];
                CachedDataItemTemp.m_AngleY_Float = System.Convert.ToSingle(ListViewSubItemTemp.Text);
                
                ListViewSubItemTemp = this.Grid1.Items[i].SubItems[7];
                CachedDataItemTemp.m_Temperature_Float = System.Convert.ToSingle(ListViewSubItemTemp.Text);
                
                ListViewSubItemTemp = this.Grid1.Items[i].SubItems[8];
                CachedDataItemTemp.m_BatteryVoltage_Float = System.Convert.ToSingle(ListViewSubItemTemp.Text);
                
                // Index 10 is the sample interval column; the ID, RTC and remark columns are not
                // cached.
                ListViewSubItemTemp = this.Grid1.Items[i].SubItems[10];
                CachedDataItemTemp.m_SampleInterval_Int = System.Convert.ToInt32(ListViewSubItemTemp.Text);
                
                
                // A detector ID of k goes to list k - 1, so IDs must lie between 1 and the node
                // count.
                this.m_ListCachedDataItemList[CachedDataItemTemp.m_DetectorID-1].PushData(CachedDataItemTemp);
            }
        }

        /// <summary>
        /// Rescales the Y axis to the plotted extremes, but only while X-axis tracking is enabled.
        /// The axis Span is treated as the upper limit.
        /// </summary>
        void AdjustIplotX_Y(float MaxValue, float MinValue)
        {
            if (this.axiPlotX1_1.get_XAxis(0).TrackingEnabled == true)
            {
                float MaxLimite = Convert.ToSingle(axiPlotX1_1.get_YAxis(0).Span);
                float MinLimite = Convert.ToSingle(axiPlotX1_1.get_YAxis(0).Min);

                // The top is set to 1.2 times the maximum when the maximum reaches 90% of the span
                // or falls below 80% of it; between those bounds the top is kept. With span 10: a
                // maximum of 9.5 gives 11.4, a maximum of 5 gives 6, and a maximum of 8.5 leaves
                // 10.
                if (axiPlotX1_1.get_YAxis(0).Span * 0.9 <= MaxValue)
                {
                    MaxLimite = Convert.ToSingle(MaxValue * 1.2);
                }
                else if (axiPlotX1_1.get_YAxis(0).Span * 0.8 > MaxValue)
                {
                    MaxLimite = Convert.ToSingle(MaxValue * 1.2);
                }
                // An all-zero maximum would give a zero top, so 35 is used instead.
                if (0 == MaxValue && 0 == MaxLimite)
                {
                    MaxLimite = 35f;
                }

                // The bottom becomes 1.2 times the minimum when the current Min is at or above the
                // minimum, or when 0.8 times Min is below it. For example, with Min -2 and a
                // minimum of -3, the bottom becomes -3.6.
                if (axiPlotX1_1.get_YAxis(0).Min >= MinValue)
                {
                    MinLimite = Convert.ToSingle(MinValue * 1.2);
                }
                else if (axiPlotX1_1.get_YAxis(0).Min * 0.8 < MinValue)
                {
                    MinLimite = Convert.ToSingle(MinValue * 1.2);
                }
                // An all-zero minimum with a zero limit falls back to -2.
                if (0 == MinValue && 0 == MinLimite)
                {
                    MinLimite = -2f;
                }

                // The axis is reset only if either limit changed. Its span is |min| plus max; for
                // example, -3.6 and 11.4 give span 15.0.
                if (MaxLimite != axiPlotX1_1.get_YAxis(0).Span || MinLimite != axiPlotX1_1.get_YAxis(0).Min)
                {
                    float MinSpan = System.Math.Abs(MinLimite);
                    this.axiPlotX1_1.get_YAxis(0).SetMinSpan(
                        MinLimite,
                        MinSpan + MaxLimite
                        );
                }
            }
            // The time axis is always refitted to the plotted points.
            axiPlotX1_1.get_XAxis(0).ZoomToFit();
        }

        /// <summary>
        /// Two channels, angle X and angle Y, over time (OLE dates on the X axis).
        /// </summary>
        void SetupIplotX()
        {
            // Removing all channels first guarantees exactly the two channels that MakeChart
            // fetches as 0 and 1.
            axiPlotX1_1.RemoveAllChannels();
            axiPlotX1_1.get_Channel(axiPlotX1_1.AddChannel()).Color = Color.Red;
            axiPlotX1_1.get_Channel(axiPlotX1_1.AddChannel()).Color = Color.Blue;
            // X values are OLE automation dates, so the axis formats them as date and time.
            axiPlotX1_1.get_XAxis(0).DateTimeFormat = true;
            axiPlotX1_1.get_XAxis(0).TrackingEnabled = true;
        }

        /// <summary>
        /// Charts the cached rows of the selected row's detector, then fits the axes to them.
        /// </summary>
        void MakeChart(int index)
        {
            // Out-of-range indices, including -1, leave the chart as it is.
            if (index < 0 || index >= Grid1.Items.Count)
            {
                return;
            }
            // The detector is read from the row's detector column; all cached rows of that
            // detector are plotted, not just the selected one.
            int DetectorID = System.Convert.ToInt32(Grid1.Items[index].SubItems[4].Text);
            iPlotLibrary.IiPlotChannelX ChannelX = axiPlotX1_1.get_Channel(0);
            iPlotLibrary.IiPlotChannelX ChannelY = axiPlotX1_1.get_Channel(1);
            ChannelX.Clear();
            ChannelY.Clear();
            ChannelX.TitleText = String.Format("{0} {1}", DetectorID, m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_AngleX);
            ChannelY.TitleText = String.Format("{0} {1}", DetectorID, m_SystemLanguage.m_RecordQueryDlgLanguage.m_Grid_AngleY);

            // Starting from the opposite extremes lets the first item set both limits. When
            // nothing is added, the check below keeps these values away from the axis.
            float MaxValue = float.MinValue;
            float MinValue = float.MaxValue;
            foreach (CachedDataItem Item in this.m_ListCachedDataItemList[DetectorID - 1].m_CachedDataItemList)
            {
                ChannelX.AddXY(Item.m_DateTime.ToOADate(), Item.m_AngleX_Float);
                ChannelY.AddXY(Item.m_DateTime.ToOADate(), Item.m_AngleY_Float);
                // One shared range covers both channels, so X and Y use the same scale.
                MaxValue = System.Math.Max(MaxValue, System.Math.Max(Item.m_AngleX_Float, Item.m_AngleY_Float));
                MinValue = System.Math.Min(MinValue, System.Math.Min(Item.m_AngleX_Float, Item.m_AngleY_Float));
            }
            if (ChannelX.Count > 0)
            {
                AdjustIplotX_Y(MaxValue, MinValue);
            }
        }

        private void OnbtnReportClick(object sender, System.EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Redraws the chart only when the reported item index differs from the last one, so
        /// repeated events for the same row do nothing.
        /// </summary>
        private void OnGrid1ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if(this.m_GridSelectIndex!=e.ItemIndex)
            {
                this.m_GridSelectIndex=e.ItemIndex;
                
                MakeChart(this.m_GridSelectIndex);
            }
        }
        
        /// <summary>
        /// Opens the remark editor for the selected row; with no valid selection it only focuses
        /// the grid.
        /// </summary>
        private void OnGrid1DoubleClick(object sender, System.EventArgs e)
        {
            if(this.m_GridSelectIndex<0)
            {
                Grid1.Focus();
            }
            else if(this.m_GridSelectIndex>=Grid1.Items.Count)
            {
                Grid1.Focus();
            }
            else
            {
                using(ModifyNoteDlg ModifyNoteDlgTemp = new ModifyNoteDlg())
                {
                    ModifyNoteDlgTemp.SetSetting(m_Owner,this.m_setting, this.m_LanguageType);
                    // The remark is always the last column; the editor starts with its current
                    // text.
                    ModifyNoteDlgTemp.SetOldNote(Grid1.Items[this.m_GridSelectIndex].SubItems[Grid1.Columns.Count - 1].Text);
                    if (ModifyNoteDlgTemp.ShowDialog() == DialogResult.OK)
                    {
                        // Nothing is written when the new note equals the old one.
                        if (ModifyNoteDlgTemp.GetInputNote() != Grid1.Items[this.m_GridSelectIndex].SubItems[Grid1.Columns.Count - 1].Text)
                        {
                            // The grid cell is updated before the database, whichever path
                            // follows.
                            Grid1.Items[this.m_GridSelectIndex].SubItems[Grid1.Columns.Count - 1].Text = ModifyNoteDlgTemp.GetInputNote();
                            
                            // Gateway, detector, record date and the time text identify the row to
                            // update in either path.
                            DateTime RecordDateTimeTemp1 = System.DateTime.Parse(Grid1.Items[this.m_GridSelectIndex].SubItems[1].Text);
                            string RecordTimeTemp1=Grid1.Items[this.m_GridSelectIndex].SubItems[2].Text;
                            
                            if (RecordDateTimeTemp1.ToString("yyyy-MM").Equals(System.DateTime.Now.ToString("yyyy-MM")))//搜寻的时间可以访问MainFrame线程，可以进行修改，并返回结果
                            {
                                // The argument order is gateway ID, detector ID, record date, time
                                // text and note.
                                object[] ArgumentArray = new object[5];
                                ArgumentArray[0] = System.Convert.ToInt32(Grid1.Items[this.m_GridSelectIndex].SubItems[3].Text);
                                ArgumentArray[1] = System.Convert.ToInt32(Grid1.Items[this.m_GridSelectIndex].SubItems[4].Text);
                                ArgumentArray[2] = RecordDateTimeTemp1;
                                ArgumentArray[3] = RecordTimeTemp1;
                                ArgumentArray[4] = ModifyNoteDlgTemp.GetInputNote();
                                // while calling invoke and begininvoke, it's necessary to convert the owner form to its known type MainFrame
                                MainFrame MainFrameTemp=(MainFrame)m_Owner; 
                                // BeginInvoke queues the update on the owner's thread and returns
                                // at once, so no success result comes back here.
                                m_Owner.BeginInvoke(MainFrameTemp.Thread_ModifyNoteFromSQL, ArgumentArray);
                            }
                            else//搜寻的时间不属于当前月份，是老月份，因此必须打开老的数据库
                            {
                                // The record's own month selects the file, in the same "yyyy-MM" +
                                // ".db" form the query uses.
                                string SQLiteFilename=RecordDateTimeTemp1.ToString("yyyy-MM")+".db";
                                Database SQLDatabase=new Database(DataSource.MR040RealData);  
                                SQLDatabase.Open(m_setting.GetSaveDataDir(), SQLiteFilename);
                                
                                bool Res= new DoserateData(SQLDatabase).UpdateNote(
                                    System.Convert.ToInt32(Grid1.Items[this.m_GridSelectIndex].SubItems[3].Text),
                                    System.Convert.ToInt32(Grid1.Items[this.m_GridSelectIndex].SubItems[4].Text),
                                    RecordDateTimeTemp1,
                                    RecordTimeTemp1,
                                    ModifyNoteDlgTemp.GetInputNote()
                                    );
                                // The connection is released before any message is shown.
                                SQLDatabase.Dispose();
                                
                                // A false result from UpdateNote shows a localized failure box;
                                // the grid already holds the new note.
                                if(Res==false)
                                {
                                    using(MyMessageBox MyMessageBoxTemp=new MyMessageBox())
                                    {
                                        OtherMSGStrLanguage OtherMSGStrLanguageTemp=m_SystemLanguage.m_OtherMSGStrLanguage;
                                        MyMessageBoxTemp.Show(OtherMSGStrLanguageTemp.m_ModifyRemarks_Failure,OtherMSGStrLanguageTemp.m_ModifyRemarks_Title, 
                                            ButtonType.OK, m_LanguageType);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the grid in the new order by running the query again with the current picker
        /// and combo values. It does nothing when the grid is empty.
        /// </summary>
        private void OnchkReverseOrderCheckedChanged(object sender, System.EventArgs e)
        {
            if(Grid1.Items.Count>0)
            {
                this.OnbtnQueryClick(sender, e);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: filter group boxes across the top, then the grid (60%) beside the chart
        /// (40%), with the status strip below. The column AddRange order puts columnHeader12 before
        /// columnHeader10, which fixes the indices the code uses.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordQueryDlg));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_DateTimeSelect = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.dateTimePicker_EndTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_EndDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_BeginTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_BeginDate = new System.Windows.Forms.DateTimePicker();
            this.label_EndDate = new System.Windows.Forms.Label();
            this.label_BeginDate = new System.Windows.Forms.Label();
            this.label_BeginTime = new System.Windows.Forms.Label();
            this.label_EndTime = new System.Windows.Forms.Label();
            this.GroupBox_ConditionSelect = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label_GateWayID = new System.Windows.Forms.Label();
            this.label_DetectorID = new System.Windows.Forms.Label();
            this.cbBGateWayID = new System.Windows.Forms.ComboBox();
            this.cbBDetectorID = new System.Windows.Forms.ComboBox();
            this.GroupBox_Query = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.Label_RecordCount = new System.Windows.Forms.Label();
            this.chkReverseOrder = new System.Windows.Forms.CheckBox();
            this.GroupBox_DataOperation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSaveXls = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.axiPlotX1_1 = new AxiPlotLibrary.AxiPlotX();
            this.Grid1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.GroupBox_DateTimeSelect.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.GroupBox_ConditionSelect.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.GroupBox_Query.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.GroupBox_DataOperation.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axiPlotX1_1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 504);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1099, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(882, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            this.toolStripProgressBar1.Value = 50;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1099, 504);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 386F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 186F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 288F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.GroupBox_DateTimeSelect, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.GroupBox_ConditionSelect, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.GroupBox_Query, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.GroupBox_DataOperation, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1083, 88);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // GroupBox_DateTimeSelect
            // 
            this.GroupBox_DateTimeSelect.Controls.Add(this.tableLayoutPanel4);
            this.GroupBox_DateTimeSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_DateTimeSelect.Location = new System.Drawing.Point(3, 3);
            this.GroupBox_DateTimeSelect.Name = "GroupBox_DateTimeSelect";
            this.GroupBox_DateTimeSelect.Size = new System.Drawing.Size(380, 82);
            this.GroupBox_DateTimeSelect.TabIndex = 0;
            this.GroupBox_DateTimeSelect.TabStop = false;
            this.GroupBox_DateTimeSelect.Text = "时间选择";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel4.Controls.Add(this.dateTimePicker_EndTime, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.dateTimePicker_EndDate, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.dateTimePicker_BeginTime, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.dateTimePicker_BeginDate, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label_EndDate, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label_BeginDate, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label_BeginTime, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.label_EndTime, 2, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(374, 62);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // dateTimePicker_EndTime
            // 
            this.dateTimePicker_EndTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePicker_EndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker_EndTime.Location = new System.Drawing.Point(289, 36);
            this.dateTimePicker_EndTime.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.dateTimePicker_EndTime.Name = "dateTimePicker_EndTime";
            this.dateTimePicker_EndTime.ShowUpDown = true;
            this.dateTimePicker_EndTime.Size = new System.Drawing.Size(82, 21);
            this.dateTimePicker_EndTime.TabIndex = 3;
            // 
            // dateTimePicker_EndDate
            // 
            this.dateTimePicker_EndDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePicker_EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_EndDate.Location = new System.Drawing.Point(85, 36);
            this.dateTimePicker_EndDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.dateTimePicker_EndDate.Name = "dateTimePicker_EndDate";
            this.dateTimePicker_EndDate.Size = new System.Drawing.Size(116, 21);
            this.dateTimePicker_EndDate.TabIndex = 2;
            // 
            // dateTimePicker_BeginTime
            // 
            this.dateTimePicker_BeginTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePicker_BeginTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker_BeginTime.Location = new System.Drawing.Point(289, 5);
            this.dateTimePicker_BeginTime.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.dateTimePicker_BeginTime.Name = "dateTimePicker_BeginTime";
            this.dateTimePicker_BeginTime.ShowUpDown = true;
            this.dateTimePicker_BeginTime.Size = new System.Drawing.Size(82, 21);
            this.dateTimePicker_BeginTime.TabIndex = 1;
            // 
            // dateTimePicker_BeginDate
            // 
            this.dateTimePicker_BeginDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePicker_BeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_BeginDate.Location = new System.Drawing.Point(85, 5);
            this.dateTimePicker_BeginDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.dateTimePicker_BeginDate.Name = "dateTimePicker_BeginDate";
            this.dateTimePicker_BeginDate.Size = new System.Drawing.Size(116, 21);
            this.dateTimePicker_BeginDate.TabIndex = 0;
            // 
            // label_EndDate
            // 
            this.label_EndDate.AutoSize = true;
            this.label_EndDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_EndDate.Location = new System.Drawing.Point(0, 31);
            this.label_EndDate.Margin = new System.Windows.Forms.Padding(0);
            this.label_EndDate.Name = "label_EndDate";
            this.label_EndDate.Size = new System.Drawing.Size(82, 31);
            this.label_EndDate.TabIndex = 1;
            this.label_EndDate.Text = "结束日期：";
            this.label_EndDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_BeginDate
            // 
            this.label_BeginDate.AutoSize = true;
            this.label_BeginDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BeginDate.Location = new System.Drawing.Point(0, 0);
            this.label_BeginDate.Margin = new System.Windows.Forms.Padding(0);
            this.label_BeginDate.Name = "label_BeginDate";
            this.label_BeginDate.Size = new System.Drawing.Size(82, 31);
            this.label_BeginDate.TabIndex = 0;
            this.label_BeginDate.Text = "开始日期：";
            this.label_BeginDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_BeginTime
            // 
            this.label_BeginTime.AutoSize = true;
            this.label_BeginTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BeginTime.Location = new System.Drawing.Point(204, 0);
            this.label_BeginTime.Margin = new System.Windows.Forms.Padding(0);
            this.label_BeginTime.Name = "label_BeginTime";
            this.label_BeginTime.Size = new System.Drawing.Size(82, 31);
            this.label_BeginTime.TabIndex = 2;
            this.label_BeginTime.Text = "开始时间：";
            this.label_BeginTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_EndTime
            // 
            this.label_EndTime.AutoSize = true;
            this.label_EndTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_EndTime.Location = new System.Drawing.Point(204, 31);
            this.label_EndTime.Margin = new System.Windows.Forms.Padding(0);
            this.label_EndTime.Name = "label_EndTime";
            this.label_EndTime.Size = new System.Drawing.Size(82, 31);
            this.label_EndTime.TabIndex = 3;
            this.label_EndTime.Text = "结束时间：";
            this.label_EndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBox_ConditionSelect
            // 
            this.GroupBox_ConditionSelect.Controls.Add(this.tableLayoutPanel5);
            this.GroupBox_ConditionSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_ConditionSelect.Location = new System.Drawing.Point(389, 3);
            this.GroupBox_ConditionSelect.Name = "GroupBox_ConditionSelect";
            this.GroupBox_ConditionSelect.Size = new System.Drawing.Size(180, 82);
            this.GroupBox_ConditionSelect.TabIndex = 1;
            this.GroupBox_ConditionSelect.TabStop = false;
            this.GroupBox_ConditionSelect.Text = "条件选择";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label_GateWayID, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label_DetectorID, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.cbBGateWayID, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.cbBDetectorID, 1, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(174, 62);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // label_GateWayID
            // 
            this.label_GateWayID.AutoSize = true;
            this.label_GateWayID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GateWayID.Location = new System.Drawing.Point(3, 0);
            this.label_GateWayID.Name = "label_GateWayID";
            this.label_GateWayID.Size = new System.Drawing.Size(82, 31);
            this.label_GateWayID.TabIndex = 0;
            this.label_GateWayID.Text = "网关编号：";
            this.label_GateWayID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_DetectorID
            // 
            this.label_DetectorID.AutoSize = true;
            this.label_DetectorID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_DetectorID.Location = new System.Drawing.Point(3, 31);
            this.label_DetectorID.Name = "label_DetectorID";
            this.label_DetectorID.Size = new System.Drawing.Size(82, 31);
            this.label_DetectorID.TabIndex = 1;
            this.label_DetectorID.Text = "主机编号：";
            this.label_DetectorID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbBGateWayID
            // 
            this.cbBGateWayID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbBGateWayID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBGateWayID.FormattingEnabled = true;
            this.cbBGateWayID.Location = new System.Drawing.Point(91, 5);
            this.cbBGateWayID.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cbBGateWayID.Name = "cbBGateWayID";
            this.cbBGateWayID.Size = new System.Drawing.Size(80, 20);
            this.cbBGateWayID.TabIndex = 0;
            // 
            // cbBDetectorID
            // 
            this.cbBDetectorID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbBDetectorID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBDetectorID.FormattingEnabled = true;
            this.cbBDetectorID.Location = new System.Drawing.Point(91, 36);
            this.cbBDetectorID.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cbBDetectorID.Name = "cbBDetectorID";
            this.cbBDetectorID.Size = new System.Drawing.Size(80, 20);
            this.cbBDetectorID.TabIndex = 1;
            // 
            // GroupBox_Query
            // 
            this.GroupBox_Query.Controls.Add(this.tableLayoutPanel6);
            this.GroupBox_Query.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_Query.Location = new System.Drawing.Point(575, 3);
            this.GroupBox_Query.Name = "GroupBox_Query";
            this.GroupBox_Query.Size = new System.Drawing.Size(282, 82);
            this.GroupBox_Query.TabIndex = 2;
            this.GroupBox_Query.TabStop = false;
            this.GroupBox_Query.Text = "数据查询";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.btnQuery, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.Label_RecordCount, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.chkReverseOrder, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(276, 62);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // btnQuery
            // 
            this.btnQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnQuery.Location = new System.Drawing.Point(3, 12);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.btnQuery.Name = "btnQuery";
            this.tableLayoutPanel6.SetRowSpan(this.btnQuery, 2);
            this.btnQuery.Size = new System.Drawing.Size(94, 38);
            this.btnQuery.TabIndex = 0;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            // 
            // Label_RecordCount
            // 
            this.Label_RecordCount.AutoSize = true;
            this.Label_RecordCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label_RecordCount.Location = new System.Drawing.Point(176, 3);
            this.Label_RecordCount.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Label_RecordCount.Name = "Label_RecordCount";
            this.tableLayoutPanel6.SetRowSpan(this.Label_RecordCount, 2);
            this.Label_RecordCount.Size = new System.Drawing.Size(100, 56);
            this.Label_RecordCount.TabIndex = 1;
            this.Label_RecordCount.Text = "记录数：0";
            this.Label_RecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkReverseOrder
            // 
            this.chkReverseOrder.AutoSize = true;
            this.chkReverseOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkReverseOrder.Location = new System.Drawing.Point(103, 12);
            this.chkReverseOrder.Margin = new System.Windows.Forms.Padding(3, 12, 0, 12);
            this.chkReverseOrder.Name = "chkReverseOrder";
            this.tableLayoutPanel6.SetRowSpan(this.chkReverseOrder, 2);
            this.chkReverseOrder.Size = new System.Drawing.Size(73, 38);
            this.chkReverseOrder.TabIndex = 2;
            this.chkReverseOrder.Text = "反序";
            this.chkReverseOrder.UseVisualStyleBackColor = true;
            // 
            // GroupBox_DataOperation
            // 
            this.GroupBox_DataOperation.Controls.Add(this.tableLayoutPanel7);
            this.GroupBox_DataOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_DataOperation.Location = new System.Drawing.Point(863, 3);
            this.GroupBox_DataOperation.Name = "GroupBox_DataOperation";
            this.GroupBox_DataOperation.Size = new System.Drawing.Size(234, 82);
            this.GroupBox_DataOperation.TabIndex = 3;
            this.GroupBox_DataOperation.TabStop = false;
            this.GroupBox_DataOperation.Text = "数据操作";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.btnSaveXls, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnReport, 1, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(228, 62);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // btnSaveXls
            // 
            this.btnSaveXls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaveXls.Location = new System.Drawing.Point(3, 12);
            this.btnSaveXls.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.btnSaveXls.Name = "btnSaveXls";
            this.tableLayoutPanel7.SetRowSpan(this.btnSaveXls, 2);
            this.btnSaveXls.Size = new System.Drawing.Size(108, 38);
            this.btnSaveXls.TabIndex = 0;
            this.btnSaveXls.Text = "存为xls文件";
            this.btnSaveXls.UseVisualStyleBackColor = true;
            // 
            // btnReport
            // 
            this.btnReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReport.Location = new System.Drawing.Point(117, 12);
            this.btnReport.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.btnReport.Name = "btnReport";
            this.tableLayoutPanel7.SetRowSpan(this.btnReport, 2);
            this.btnReport.Size = new System.Drawing.Size(108, 38);
            this.btnReport.TabIndex = 1;
            this.btnReport.Text = "报表编辑";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Visible = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel3.Controls.Add(this.axiPlotX1_1, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.Grid1, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(8, 102);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1083, 394);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // axiPlotX1_1
            // 
            this.axiPlotX1_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axiPlotX1_1.Enabled = true;
            this.axiPlotX1_1.Location = new System.Drawing.Point(649, 3);
            this.axiPlotX1_1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.axiPlotX1_1.Name = "axiPlotX1_1";
            this.axiPlotX1_1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axiPlotX1_1.OcxState")));
            this.axiPlotX1_1.Size = new System.Drawing.Size(434, 388);
            this.axiPlotX1_1.TabIndex = 1;
            // 
            // Grid1
            // 
            this.Grid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Grid1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader12,
            this.columnHeader10,
            this.columnHeader11});
            this.Grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid1.FullRowSelect = true;
            this.Grid1.GridLines = true;
            this.Grid1.Location = new System.Drawing.Point(3, 3);
            this.Grid1.Name = "Grid1";
            this.Grid1.Size = new System.Drawing.Size(643, 388);
            this.Grid1.TabIndex = 0;
            this.Grid1.UseCompatibleStateImageBehavior = false;
            this.Grid1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ID";
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "日期";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 86;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "时间";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "网关号";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 58;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "主机号";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader5.Width = 58;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "X";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Y";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "T";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "电压";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "RTC";
            this.columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "读取间隔";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "备注";
            this.columnHeader11.Width = 600;
            // 
            // RecordQueryDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1099, 526);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecordQueryDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据查询";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.GroupBox_DateTimeSelect.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.GroupBox_ConditionSelect.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.GroupBox_Query.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.GroupBox_DataOperation.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axiPlotX1_1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
