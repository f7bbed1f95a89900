/*
 * Watches one log file with a FileSystemWatcher and, on each write, rereads the whole file on a
 * background task under _lockLog, keeping lines that split into seven "|***|"-separated fields
 * with a parseable time and the current process id. Lines newer than the stored time or sequence
 * marks are added to a tree list on the UI thread, and per-level counters are updated there too.
 * The counters feed the captions of four toolbar toggles, and each toggle hides or shows rows of
 * its level through FilterMessage. ChangeMonitorPath, or a constructor flag, turns on events.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Obledex.PLC.Common.CustomUI.Properties;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Language;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obledex.PLC.Common.CustomUI
{
    public sealed class UserControl_OutputMessage : XtraUserControl, ICaption, ISkinChangeable
    {
        #region Private Constants

        /// <summary>
        /// Indexes into the trimmed split fields of one log line; fields 3 and 5 are never read.
        /// </summary>
        private readonly int LOG_COLUMN_SEQUENCE_ID = 0;
        private readonly int LOG_COLUMN_DATATIME = 1;
        private readonly int LOG_COLUMN_PROCESS_ID = 2;
        private readonly int LOG_COLUMN_LEVEL = 4;
        private readonly int LOG_COLUMN_MESSAGE = 6;
        /// <summary>
        /// Set in the constructor to LOG_COLUMN_MESSAGE + 1, which is 7, so a line must split into
        /// exactly seven non-empty fields and the message is the last one.
        /// </summary>
        private readonly int LOG_ENTRY_EXPECTED_ITEMS;
        private readonly string DefaultLogFilePath;
        private readonly string LogFilename;
        /// <summary>
        /// While true, each new row is moved to index 0 and ScrollToLatest focuses the first row
        /// instead of the last.
        /// </summary>
        private readonly bool LatestEntryOnTop = true;

        #endregion Private Constants

        #region Private Fields

        /// <summary>
        /// Serializes whole-file reads from overlapping change events, and with them the updates to
        /// _lastSeqId and _lastGetLogTime.
        /// </summary>
        private object _lockLog = new object();
        private System.IO.FileSystemWatcher _watcher;
        /// <summary>
        /// Marks of the last accepted line: a line is taken if its time is later than
        /// _lastGetLogTime or its sequence id is above _lastSeqId; with _lastSeqId starting at 0,
        /// the first read takes any line whose sequence id is positive.
        /// </summary>
        private ulong _lastSeqId = 0;
        private DateTime _lastGetLogTime;

        /// <summary>
        /// The total is pre-incremented per added row and shown in the No column, so hidden rows
        /// are numbered too; the other four feed the toggle captions.
        /// </summary>
        private ulong _logTotalCount = 0;
        private ulong _logInfoCount = 0;
        private ulong _logWarnCount = 0;
        private ulong _logErrorCount = 0;
        private ulong _logDebugCount = 0;
        private bool _autoScrollToLatest = true;

        private IContainer components = null;
        private TreeListColumn treeListColumnNo;
        private TreeListColumn treeListColumnIcon;
        private TreeListColumn treeListColumnDescription;
        private TreeListColumn treeListColumnType;
        private PopupMenu popupMenu;
        private RepositoryItemPictureEdit repositoryItemPictureEditType;
        private BarManager barManager;
        private Bar bar1;
        private BarCheckItem barCheckItemError;
        private BarCheckItem barCheckItemWarning;
        private BarCheckItem barCheckItemInformation;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarCheckItem barCheckItemDebug;
        private BarButtonItem barButtonItemClear;
        private MyRestrictTreeList treeList;
        private RepositoryItemMemoEdit repositoryItemMemoEditDescription;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Only changes through SetUiState.
        /// </summary>
        public UiState UiState { get; private set; } = UiState.NoProject;

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// The watcher is created before any UI thread exists for the tree list to be reached, so
        /// ForceInitialize runs first; unless the flag is set, no file events arrive until
        /// ChangeMonitorPath is called.
        /// </summary>
        public UserControl_OutputMessage(string defaultLogFilePath, string logFilename, bool isEnableRaisingEventsimmediately = false)
        {
            DefaultLogFilePath = defaultLogFilePath;
            LogFilename = logFilename;
            LOG_ENTRY_EXPECTED_ITEMS = LOG_COLUMN_MESSAGE + 1;

            InitializeComponent();

            treeList.ForceInitialize();
            InitializeMonitorFile(isEnableRaisingEventsimmediately);

            _lastGetLogTime = DateTime.Now;
            UpdateAllCheckItemCaption();
            // Reading Handle forces the control's window handle to be created during construction.
            IntPtr h = this.Handle;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Resets rows and counters but keeps the time and sequence marks, so cleared lines are not
        /// re-added when the file is next read; it touches controls directly and is called from the
        /// UI thread.
        /// </summary>
        public void ClearMessages()
        {
            _logTotalCount = 0;
            _logErrorCount = 0;
            _logWarnCount = 0;
            _logInfoCount = 0;
            _logDebugCount = 0;
            treeList.Nodes.Clear();
            UpdateAllCheckItemCaption();
        }

        /// <summary>
        /// A blank path falls back to the directory of the default log path; the old file is read
        /// once more before the switch, then the new file is read at once so its existing lines
        /// appear without waiting for a write.
        /// </summary>
        public void ChangeMonitorPath(string path)
        {
            if (_watcher != null)
            {
                if (string.IsNullOrWhiteSpace(path))
                    path = Path.GetDirectoryName(DefaultLogFilePath);
                if (!string.IsNullOrWhiteSpace(_watcher.Path))
                    OutputMessageFileChanged(null, new FileSystemEventArgs(WatcherChangeTypes.Changed, _watcher.Path, _watcher.Filter));
                path.CreateAndSetEveryone();
                _watcher.Path = path;
                _watcher.EnableRaisingEvents = true;
                OutputMessageFileChanged(null, new FileSystemEventArgs(WatcherChangeTypes.Changed, _watcher.Path, _watcher.Filter));
            }
        }

        public void ChangeSkin()
        {
            //I use custom drawn icon and static background color to draw Ui elements which do not need covert.
        }

        /// <summary>
        /// Repeated calls with the same state do nothing; of the states, only Designing clears the
        /// list, the rest are just stored.
        /// </summary>
        public void SetUiState(UiState uiState)
        {
            if (UiState == uiState)
                return;
            UiState = uiState;
            switch (uiState)
            {
                case UiState.Designing:
                    NewProjectUi();
                    break;
            }
        }

        public void NewProjectUi()
        {
            ClearMessages();
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// The directory is created first because FileSystemWatcher rejects a Path that does not
        /// exist; only last-write changes to the exact LogFilename raise Changed.
        /// </summary>
        private void InitializeMonitorFile(bool isEnableRaisingEventsimmediately)
        {
            string default_path = Path.GetDirectoryName(DefaultLogFilePath);
            Directory.CreateDirectory(default_path);
            _watcher = new FileSystemWatcher
            {
                Path = default_path,
                NotifyFilter = NotifyFilters.LastWrite,
                Filter = LogFilename
            };
            _watcher.Changed += OutputMessageFileChanged;
            if (isEnableRaisingEventsimmediately)
                _watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Each event rereads the entire file on a thread-pool task, so counters and rows are
        /// touched only through SafeInvoke; the outer catch covers only scheduling the task, and
        /// the inner catch drops any failure for this read.
        /// </summary>
        private void OutputMessageFileChanged(object source, FileSystemEventArgs e)
        {
            try
            {
                Task.Run(() =>
                {
                    try
                    {
                        lock (_lockLog)
                        {
                            string tmpFullPath = e.FullPath.ToString();
                            if (!File.Exists(tmpFullPath))
                                return;
                            string[] lines = File.ReadAllLines(tmpFullPath);
                            // Visible-row count before this read, compared at the end to decide
                            // whether to raise OutputMessageFileChangedNotify.
                            int visibleNodesCount = 0;
                            treeList.SafeInvoke(new MethodInvoker(delegate
                            {
                                visibleNodesCount = treeList.VisibleNodesCount;
                            }));
                            foreach (string line in lines)
                            {
                                if (!string.IsNullOrEmpty(line))
                                {
                                    // RemoveEmptyEntries means an empty field shortens the array,
                                    // so such a line fails the length check; e.g. "7 |***| T |***|
                                    // 1234 |***| a |***| INFO |***| b |***| text" gives sequence
                                    // 7, time T, process 1234, level INFO and message text.
                                    string[] items = line.Split(new string[] { "|***|" }, StringSplitOptions.RemoveEmptyEntries);
                                    items = items.Select(x => x.Trim()).ToArray();
                                    if (items.Length != LOG_ENTRY_EXPECTED_ITEMS)
                                    {
                                        continue;
                                    }
                                    bool isTime = DateTime.TryParse(items[LOG_COLUMN_DATATIME], out DateTime logTime);
                                    if (!isTime)
                                    {
                                        continue;
                                    }
                                    // int.Parse throws on a non-numeric id, which ends the whole
                                    // read in the inner catch; rows already added by this read
                                    // stay.
                                    if (int.Parse(items[LOG_COLUMN_PROCESS_ID]) != Process.GetCurrentProcess().Id)
                                    {
                                        continue;
                                    }
                                    // A failed parse leaves 0, which never beats _lastSeqId, so
                                    // such a line is accepted only by its time; e.g. with marks at
                                    // time T and sequence 42, a line at an earlier time with
                                    // sequence 43 is still accepted.
                                    ulong.TryParse(items[LOG_COLUMN_SEQUENCE_ID], out ulong sequenceId);
                                    //Log4net may repeat write. Use time to filter repect message.
                                    if (DateTime.Compare(logTime, _lastGetLogTime) > 0 || sequenceId > _lastSeqId)
                                    {
                                        //Contral can not call in other thread.
                                        treeList.SafeInvoke(new MethodInvoker(delegate
                                        {
                                            // Each level picks an icon, takes its visibility from
                                            // the matching toggle and bumps its counter; TRACE is
                                            // counted and filtered as DEBUG.
                                            Image image;
                                            bool isShow;
                                            string level = items[LOG_COLUMN_LEVEL].ToUpperInvariant();
                                            switch (level)
                                            {
                                                case "ERROR":
                                                    image = Resources.error_16x16;
                                                    isShow = barCheckItemError.Checked;
                                                    _logErrorCount++;
                                                    break;

                                                case "WARN":
                                                    image = Resources.warning_16x16;
                                                    isShow = barCheckItemWarning.Checked;
                                                    _logWarnCount++;
                                                    break;

                                                case "INFO":
                                                    image = Resources.info_16x16;
                                                    isShow = barCheckItemInformation.Checked;
                                                    _logInfoCount++;
                                                    break;

                                                case "DEBUG":
                                                case "TRACE": //I think trace and debug are same to me.
                                                    image = Resources.bugreport_16x16;
                                                    isShow = barCheckItemDebug.Checked;
                                                    _logDebugCount++;
                                                    break;

                                                // An unknown level adds no row and counts nothing,
                                                // but the marks below are still moved to this line.
                                                default:
                                                    return;
                                            }
                                            // Turns the literal two-character sequences \r\n in
                                            // the text into real line breaks for the memo column.
                                            string message = items[LOG_COLUMN_MESSAGE].Replace(@"\r\n", Environment.NewLine);
                                            // The value order must match the column order set in
                                            // InitializeComponent: icon, number, description,
                                            // type; the type cell holds the upper-cased level that
                                            // FilterMessage matches on.
                                            TreeListNode node = treeList.AppendNode(new object[] { image, ++_logTotalCount, message, level }, null);
                                            node.Visible = isShow;
                                            if (LatestEntryOnTop)
                                                treeList.SetNodeIndex(node, 0);
                                            if (isShow)
                                                ScrollToLatest();
                                        }));
                                        // Marks take this line's values even when they are lower
                                        // than before, so they follow the last accepted line
                                        // rather than the maximum.
                                        _lastGetLogTime = logTime;
                                        _lastSeqId = sequenceId;
                                    }
                                }
                            }
                            // Captions are refreshed once per read; if every new row was hidden
                            // the visible count is unchanged and no notification is raised.
                            treeList.SafeInvoke(new MethodInvoker(delegate
                            {
                                UpdateAllCheckItemCaption();
                                if (visibleNodesCount != treeList.VisibleNodesCount)
                                    OutputMessageFileChangedNotify?.Invoke();
                            }));
                        }
                    }
                    catch { }//Very fast write log may cause reading error.I'd like make read thread  safe but OutputMessage reading shits like that.Just ignore this.
                });
            }
            catch { }
        }

        /// <summary>
        /// Each caption is the counter followed by the localized level name, e.g. "3 Warning".
        /// </summary>
        private void UpdateAllCheckItemCaption()
        {
            barCheckItemError.Caption = $"{_logErrorCount} {PLC.Language.Common.Error}";
            barCheckItemWarning.Caption = $"{_logWarnCount} {PLC.Language.Common.Warning}";
            barCheckItemInformation.Caption = $"{_logInfoCount} {PLC.Language.Common.Information}";
            barCheckItemDebug.Caption = $"{_logDebugCount} {PLC.Language.Common.Debug}";
        }

        /// <summary>
        /// Debug covers both DEBUG and TRACE; any other level falls back to its upper-cased enum
        /// name. All rows are top-level because AppendNode is given no parent, so walking
        /// treeList.Nodes reaches every row.
        /// </summary>
        private void FilterMessage(Level level, bool isVisible)
        {
            string[] typeNames;
            switch (level)
            {
                case Level.Error: typeNames = new[] { "ERROR" }; break;
                case Level.Warn: typeNames = new[] { "WARN" }; break;
                case Level.Info: typeNames = new[] { "INFO" }; break;
                case Level.Debug: typeNames = new[] { "DEBUG", "TRACE" }; break;
                default: typeNames = new[] { level.ToString().ToUpperInvariant() }; break;
            }
            // BeginUpdate and EndUpdate batch the visibility changes into one repaint.
            treeList.BeginUpdate();
            foreach (TreeListNode node in treeList.Nodes)
            {
                if (typeNames.Contains(node.GetDisplayText($"treeListColumnType"), StringComparer.OrdinalIgnoreCase))
                    node.Visible = isVisible;
            }
            ScrollToLatest();
            treeList.EndUpdate();
        }

        /// <summary>
        /// Does nothing when auto-scroll is off or the list is empty; focusing the newest row
        /// brings it into view.
        /// </summary>
        private void ScrollToLatest()
        {
            if (_autoScrollToLatest)
            {
                if (treeList.Nodes.Any())
                {
                    if (LatestEntryOnTop)
                        treeList.FocusedNode = treeList.Nodes.First();
                    else
                        treeList.FocusedNode = treeList.Nodes.Last();
                }
            }
        }

        /// <summary>
        /// Each toggle passes its new checked state, so unchecking hides existing rows of that
        /// level and later rows arrive hidden.
        /// </summary>
        private void BarCheckItemError_CheckedChanged(object sender, ItemClickEventArgs e) => FilterMessage(Level.Error, barCheckItemError.Checked);

        private void BarCheckItemWarning_CheckedChanged(object sender, ItemClickEventArgs e) => FilterMessage(Level.Warn, barCheckItemWarning.Checked);

        private void BarCheckItemInformation_CheckedChanged(object sender, ItemClickEventArgs e) => FilterMessage(Level.Info, barCheckItemInformation.Checked);

        private void BarCheckItemDebug_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            FilterMessage(Level.Debug, barCheckItemDebug.Checked);
        }

        /// <summary>
        /// Right-click opens the popup holding the Clear item at the cursor position.
        /// </summary>
        private void TreeList1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                popupMenu.ShowPopup(MousePosition);
        }

        private void BarButtonItemClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClearMessages();
        }

        /// <summary>
        /// All four level toggles start checked, so rows are visible by default; the Type column
        /// has no resource entry and holds the level text that FilterMessage reads.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserControl_OutputMessage));
            treeList = new MyRestrictTreeList();
            treeListColumnIcon = new TreeListColumn();
            repositoryItemPictureEditType = new RepositoryItemPictureEdit();
            treeListColumnNo = new TreeListColumn();
            treeListColumnDescription = new TreeListColumn();
            repositoryItemMemoEditDescription = new RepositoryItemMemoEdit();
            treeListColumnType = new TreeListColumn();
            popupMenu = new PopupMenu();
            barManager = new BarManager();
            bar1 = new Bar();
            barCheckItemError = new BarCheckItem();
            barCheckItemWarning = new BarCheckItem();
            barCheckItemInformation = new BarCheckItem();
            barCheckItemDebug = new BarCheckItem();
            barButtonItemClear = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            ((ISupportInitialize)treeList).BeginInit();
            ((ISupportInitialize)repositoryItemPictureEditType).BeginInit();
            ((ISupportInitialize)repositoryItemMemoEditDescription).BeginInit();
            ((ISupportInitialize)popupMenu).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            //
            // treeList
            //
            treeList.Columns.AddRange(new TreeListColumn[] { treeListColumnIcon, treeListColumnNo, treeListColumnDescription, treeListColumnType });
            treeList.Cursor = Cursors.Default;
            resources.ApplyResources(treeList, "treeList");
            treeList.Name = "treeList";
            treeList.OptionsBehavior.ReadOnly = true;
            treeList.OptionsCustomization.AllowColumnMoving = false;
            treeList.OptionsCustomization.AllowFilter = false;
            treeList.OptionsCustomization.AllowSort = false;
            treeList.OptionsMenu.EnableColumnMenu = false;
            treeList.OptionsMenu.ShowAutoFilterRowItem = false;
            treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList.OptionsSelection.SelectNodesOnRightClick = true;
            treeList.OptionsView.ShowRoot = false;
            treeList.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemPictureEditType, repositoryItemMemoEditDescription });
            treeList.MouseClick += TreeList1_MouseClick;
            //
            // treeListColumnIcon
            //
            treeListColumnIcon.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumnIcon.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            resources.ApplyResources(treeListColumnIcon, "treeListColumnIcon");
            treeListColumnIcon.ColumnEdit = repositoryItemPictureEditType;
            treeListColumnIcon.FieldName = "treeListColumnIcon";
            treeListColumnIcon.Name = "treeListColumnIcon";
            treeListColumnIcon.OptionsColumn.AllowEdit = false;
            treeListColumnIcon.OptionsColumn.AllowMove = false;
            treeListColumnIcon.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumnIcon.OptionsColumn.AllowSize = false;
            treeListColumnIcon.OptionsColumn.FixedWidth = true;
            treeListColumnIcon.OptionsFilter.AllowAutoFilter = false;
            treeListColumnIcon.OptionsFilter.AllowFilter = false;
            //
            // repositoryItemPictureEditType
            //
            repositoryItemPictureEditType.Name = "repositoryItemPictureEditType";
            //
            // treeListColumnNo
            //
            treeListColumnNo.AppearanceCell.Options.UseTextOptions = true;
            treeListColumnNo.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            treeListColumnNo.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            treeListColumnNo.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumnNo.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            treeListColumnNo.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
            resources.ApplyResources(treeListColumnNo, "treeListColumnNo");
            treeListColumnNo.FieldName = "treeListColumnNo";
            treeListColumnNo.Name = "treeListColumnNo";
            treeListColumnNo.OptionsColumn.AllowEdit = false;
            treeListColumnNo.OptionsColumn.AllowMove = false;
            treeListColumnNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumnNo.OptionsColumn.AllowSize = false;
            treeListColumnNo.OptionsColumn.FixedWidth = true;
            treeListColumnNo.OptionsFilter.AllowAutoFilter = false;
            treeListColumnNo.OptionsFilter.AllowFilter = false;
            //
            // treeListColumnDescription
            //
            treeListColumnDescription.AppearanceCell.Options.UseTextOptions = true;
            treeListColumnDescription.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            treeListColumnDescription.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumnDescription.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            treeListColumnDescription.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
            resources.ApplyResources(treeListColumnDescription, "treeListColumnDescription");
            treeListColumnDescription.ColumnEdit = repositoryItemMemoEditDescription;
            treeListColumnDescription.FieldName = "treeListColumnDescription";
            treeListColumnDescription.Name = "treeListColumnDescription";
            treeListColumnDescription.OptionsColumn.AllowEdit = false;
            treeListColumnDescription.OptionsColumn.AllowMove = false;
            treeListColumnDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumnDescription.OptionsColumn.AllowSize = false;
            treeListColumnDescription.OptionsFilter.AllowAutoFilter = false;
            treeListColumnDescription.OptionsFilter.AllowFilter = false;
            //
            // repositoryItemMemoEditDescription
            //
            repositoryItemMemoEditDescription.Name = "repositoryItemMemoEditDescription";
            //
            // treeListColumnType
            //
            treeListColumnType.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumnType.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            treeListColumnType.FieldName = "treeListColumnType";
            treeListColumnType.Name = "treeListColumnType";
            //
            // popupMenu
            //
            popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItemClear) });
            popupMenu.Manager = barManager;
            popupMenu.Name = "popupMenu";
            //
            // barManager
            //
            barManager.AllowCustomization = false;
            barManager.Bars.AddRange(new Bar[] { bar1 });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { barCheckItemError, barCheckItemWarning, barCheckItemInformation, barCheckItemDebug, barButtonItemClear });
            barManager.MaxItemId = 13;
            //
            // bar1
            //
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(barCheckItemError),
                new LinkPersistInfo(barCheckItemWarning, true),
                new LinkPersistInfo(barCheckItemInformation, true),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barCheckItemDebug, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonItemClear, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph)
            });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DisableClose = true;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar1, "bar1");
            //
            // barCheckItemError
            //
            barCheckItemError.BindableChecked = true;
            resources.ApplyResources(barCheckItemError, "barCheckItemError");
            barCheckItemError.Checked = true;
            barCheckItemError.Id = 1;
            barCheckItemError.ImageOptions.Image = Resources.error_16x16;
            barCheckItemError.ImageOptions.LargeImage = Resources.error_16x16;
            barCheckItemError.Name = "barCheckItemError";
            barCheckItemError.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            barCheckItemError.CheckedChanged += BarCheckItemError_CheckedChanged;
            //
            // barCheckItemWarning
            //
            barCheckItemWarning.BindableChecked = true;
            resources.ApplyResources(barCheckItemWarning, "barCheckItemWarning");
            barCheckItemWarning.Checked = true;
            barCheckItemWarning.Id = 2;
            barCheckItemWarning.ImageOptions.Image = Resources.warning_16x16;
            barCheckItemWarning.ImageOptions.LargeImage = Resources.warning_16x16;
            barCheckItemWarning.Name = "barCheckItemWarning";
            barCheckItemWarning.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            barCheckItemWarning.CheckedChanged += BarCheckItemWarning_CheckedChanged;
            //
            // barCheckItemInformation
            //
            barCheckItemInformation.BindableChecked = true;
            resources.ApplyResources(barCheckItemInformation, "barCheckItemInformation");
            barCheckItemInformation.Checked = true;
            barCheckItemInformation.Id = 3;
            barCheckItemInformation.ImageOptions.Image = Resources.info_16x16;
            barCheckItemInformation.ImageOptions.ImageIndex = (int)resources.GetObject("barCheckItemInformation.ImageOptions.ImageIndex");
            barCheckItemInformation.ImageOptions.LargeImage = Resources.info_16x16;
            barCheckItemInformation.Name = "barCheckItemInformation";
            barCheckItemInformation.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            barCheckItemInformation.CheckedChanged += BarCheckItemInformation_CheckedChanged;
            //
            // barCheckItemDebug
            //
            barCheckItemDebug.BindableChecked = true;
            resources.ApplyResources(barCheckItemDebug, "barCheckItemDebug");
            barCheckItemDebug.Checked = true;
            barCheckItemDebug.Id = 11;
            barCheckItemDebug.ImageOptions.Image = Resources.bugreport_16x16;
            barCheckItemDebug.ImageOptions.LargeImage = Resources.bugreport_16x16;
            barCheckItemDebug.Name = "barCheckItemDebug";
            barCheckItemDebug.CheckedChanged += BarCheckItemDebug_CheckedChanged;
            //
            // barButtonItemClear
            //
            resources.ApplyResources(barButtonItemClear, "barButtonItemClear");
            barButtonItemClear.Id = 12;
            barButtonItemClear.ImageOptions.Image = Resources.delete_list_16x16;
            barButtonItemClear.ImageOptions.LargeImage = Resources.delete_list_16x16;
            barButtonItemClear.Name = "barButtonItemClear";
            barButtonItemClear.ItemClick += BarButtonItemClear_ItemClick;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = barManager;
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = barManager;
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = barManager;
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = barManager;
            //
            // UserControl_OutputMessage
            //
            AllowDrop = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeList);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "UserControl_OutputMessage";
            ((ISupportInitialize)treeList).EndInit();
            ((ISupportInitialize)repositoryItemPictureEditType).EndInit();
            ((ISupportInitialize)repositoryItemMemoEditDescription).EndInit();
            ((ISupportInitialize)popupMenu).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Private Methods

        #region ICaption

        /// <summary>
        /// Localized title used by whatever hosts the control.
        /// </summary>
        public string Caption => UserInterface.OutputMessage;

        #endregion ICaption

        /// <summary>
        /// Invoked on the UI thread after a read that changed the number of visible rows.
        /// </summary>
        public Action OutputMessageFileChangedNotify { get; set; }

        /// <summary>
        /// Turning auto-scroll back on jumps to the newest row at once; turning it off leaves focus
        /// where it is.
        /// </summary>
        public bool AutoScrollToLatest
        {
            get
            {
                return _autoScrollToLatest;
            }
            set
            {
                if (_autoScrollToLatest != value)
                {
                    _autoScrollToLatest = value;
                    ScrollToLatest();
                }
            }
        }
    }
}
