/*
 * Captures every Unity log message while the component is enabled. Each message is kept in memory
 * for an on-screen, paged IMGUI window and queued for appending to a log file in the sandbox
 * folder. _HandleLog is the only producer: it stamps each message and adds the same Log object to
 * both the display list and the write queue, then trims the list if it is capped. LateUpdate
 * drains the queue to the file, and OnGUI draws the window while Visible. Each window pass
 * recomputes page counts before drawing entries and toolbar. GetHtmlForLog renders the whole list
 * as HTML, applying the same collapse rule as the window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Scripts;
using UnityEngine;

namespace GameMain.ECS {
    
    public class MyConsole : MonoBehaviour {
        /// <summary>
        /// Set in the constructor to the most recently constructed instance.
        /// </summary>
        public static MyConsole Instance = null;
        
        /// <summary>
        /// Built in the constructor, which deletes any file already at this path, so each new
        /// instance starts writing into an empty file.
        /// </summary>
        public static string _OutLogPath = string.Empty;
        /// <summary>
        /// Opened once in the constructor and written only by LateUpdate.
        /// </summary>
        private StreamWriter _Writer;
        
        // ------- 窗口显示
        public bool Visible = false;

        // ------- 窗口
        private Vector2 _ScrollPosition;

        // 是否跟随底部
        private bool _IsFollowBottom = false;

        // ------- 需要把日志输出到文件吗？
        public bool IsOutput = true;
        /// <summary>
        /// When true, pages hold 10 entries and each stack trace is drawn under its message. When
        /// false, pages hold 40 entries and only messages are shown.
        /// </summary>
        public bool IsOpenStackTrace = true;
        /// <summary>
        /// When true, an entry whose raw text equals the entry just before it in the list is
        /// skipped, both in the window and in the HTML output.
        /// </summary>
        public bool IsCollapse = true;

        /// <summary>
        /// One captured log. message is the display text with a time and sequence prefix.
        /// rawMessage is the text Unity passed and is what the collapse check compares.
        /// </summary>
        private class Log {
            public string message;
            public string rawMessage;
            public string stackTrace;
            public LogType type;
        }

        /// <summary>
        /// maxLogs only takes effect while this is true; otherwise the list keeps every entry.
        /// </summary>
        public bool restrictLogCount = false;

        public int maxLogs = 2000;
        /// <summary>
        /// Display list, oldest first; trimming removes entries from the front.
        /// </summary>
        private readonly List<Log> _ListLogs = new List<Log>();

        /// <summary>
        /// Entries waiting to be written to the file. They are the same Log objects as in the list,
        /// so trimming the list does not drop pending writes.
        /// </summary>
        private readonly Queue<Log> _QueueWriteLogs = new Queue<Log>();
        // ------- 窗口边距
        // margin for window displayed on the screen
        const int margin = 20;
        const string windowTitle = "Console";
        // ------- 按钮名字
        private static readonly GUIContent CloseButton = new GUIContent ("Close", "Close the Debug Windows");
        // 日志发送
        private static readonly GUIContent _SendLogLabel = new GUIContent ("发送日志", "Send the debug log to server");
        // 清除日志
        private static readonly GUIContent _ClearLabel = new GUIContent ("Clear", "Clear the contents of the console.");
        // 重复折叠
        private static readonly GUIContent _CollapseLabel = new GUIContent ("Collapse", "Hide repeated messages.");

        // 窗口标题的高度
        private readonly Rect titleBarRect = new Rect (0, 0, 10000, 50);
        // 默认窗口大小 (set in Awake: the screen size cannot be read in a component's constructor)
        private Rect resetWindowRect;

        // 当前窗口的大小（可以拖拽修改）
        private Rect windowRect;

        public readonly int WinFontSize = 26;
        public readonly int BtnFontSize = 29;
        public readonly int LogFontSize = 22;
        public readonly int _LogStackTraceFontSize = 25;

        //按钮
        private static readonly GUIContent _BtnReset = new GUIContent ("复位", "复位");
        private static readonly GUIContent _BtnSend = new GUIContent ("发送", "发送");
        private static readonly GUIContent _BtnClose = new GUIContent ("关闭", "关闭");
        private static readonly GUIContent _BtnStatckTrace = new GUIContent ("堆栈", "堆栈");
        private static readonly GUIContent _BtnLastPage = new GUIContent ("上页", "上页");
        private static readonly GUIContent _BtnNextPage = new GUIContent ("下页", "上页");
        private static readonly GUIContent _BtnHomePage = new GUIContent ("首页", "首页");
        private static readonly GUIContent _BtnEndPage = new GUIContent ("尾页", "尾页");
        private static readonly GUIContent _BtnFollow = new GUIContent ("跟随", "跟随");

        /// <summary>
        /// Covers all five LogType values, so the lookups in drawing and HTML code find a colour
        /// for any type Unity reports.
        /// </summary>
        private static readonly Dictionary<LogType, Color> logTypeColors = new Dictionary<LogType, Color>
        {
            {LogType.Exception, Color.red},
            {LogType.Log, Color.cyan},
            {LogType.Warning, Color.yellow},
            {LogType.Assert, Color.white},
            {LogType.Error, Color.red}
        };

        // ------- --------
        // 每页显示10条内容
        private const int MAX_PAGE_SIZE = 10;
        // 当前页码
        private int _CurrentPageIndex = 0;
        /// <summary>
        /// x is the page count. y is the number of entries on a partial last page, or 0 when the
        /// last page is full. Both are set by _RefreshTotalPageSize.
        /// </summary>
        private Vector2Int _CurrentTotalPage = Vector2Int.zero; 
        /// <summary>
        /// Reused for every incoming message to build the prefixed display text.
        /// </summary>
        private StringBuilder _SB = new StringBuilder ();
        
        // ------- 样式
        private GUIStyle _WinStyle;

        /// <summary>
        /// Registers the instance, resets the log file and opens the writer before Awake or any
        /// other Unity callback runs.
        /// </summary>
        public MyConsole() {
            Instance = this;
            _OutLogPath = Scripts.Assist.SandBoxPath + "/my_console.log";
            if (File.Exists (_OutLogPath)) {
                File.Delete (_OutLogPath);
            }

            _Writer = new StreamWriter(_OutLogPath);
            
            ECSLog.Inst.Log($"MyConsole()");
        }

        /// <summary>
        /// Subscribes only while enabled, so messages logged while the component is disabled are
        /// neither shown nor written.
        /// </summary>
        private void OnEnable () {
            Application.logMessageReceived += _HandleLog;
        }

        private void OnDisable () {
            Application.logMessageReceived -= _HandleLog;
        }

        /// <summary>
        /// Screen size is read here. The reset rect fills the screen inside a 20-pixel margin; for
        /// example, 1920x1080 gives a 1880x1040 window at (20,20).
        /// </summary>
        private  void Awake() {
            resetWindowRect = windowRect = new Rect (margin, margin, Screen.width - 2 * margin, Screen.height - 2 * margin);
            ECSLog.Inst.Log($"MyConsole Awake()");
        }

        private void LateUpdate () {
            // While output is off, entries stay queued and are written once it is turned back on.
            if (!IsOutput)
                return;
            // Writes every pending log, oldest first.
            while (_QueueWriteLogs.Count > 0) {
                var log = _QueueWriteLogs.Dequeue ();
                _Writer.WriteLine (log.message);
                _Writer.WriteLine (log.stackTrace);
                // Flushing after each entry puts it in the file right away instead of leaving it
                // buffered in the writer.
                _Writer.Flush ();
            }
        }

        private void _HandleLog (string message, string stackTrace, LogType type) {
            _SB.Clear ();
            // The sequence number is the list size plus one at arrival, so the third message with
            // nothing trimmed reads "[HH:mm:ss:fff No.3] text".
            _SB.AppendFormat("[{0} No.{1}] {2}", System.DateTime.Now.ToString ("HH:mm:ss:fff"), _ListLogs.Count + 1 , message);

            var log = new Log ();
            log.message = _SB.ToString ();
            log.rawMessage = message;
            log.stackTrace = stackTrace;
            log.type = type;

            _ListLogs.Add (log);
            _QueueWriteLogs.Enqueue (log);
            _TrimExcessLogs ();
        }

        private void _TrimExcessLogs () {
            if (!restrictLogCount) {
                return;
            }

            // Removes just enough of the oldest entries to get back to maxLogs; for example, 2001
            // entries with maxLogs 2000 removes one.
            int amountToRemove = Mathf.Max (_ListLogs.Count - maxLogs, 0);

            if (amountToRemove == 0)
                return;
            _ListLogs.RemoveRange (0, amountToRemove);
        }

        // 绘制控制台内容
        private void _DrawConsoleWindow (int windowID) {
            // Page counts are recomputed first, so the list and toolbar below use the current
            // entry count and page size.
            _RefreshTotalPageSize ();
            _DrawTitleBar ();
            _DrawLogsList ();
            _DrawToolbar ();
            // Called last so that any area of the window not taken by a control drags the window.
            GUI.DragWindow ();
        }

        // 绘制日志列表
        private void _DrawLogsList () {
            float scrollbarSize = 50.0f;
            // 设置滚动条的属性
            GUI.skin.verticalScrollbarUpButton.fixedWidth = scrollbarSize;
            GUI.skin.verticalScrollbarDownButton.fixedWidth = scrollbarSize;
            GUI.skin.verticalScrollbarThumb.fixedWidth = scrollbarSize;
            GUI.skin.verticalScrollbar.fixedWidth = scrollbarSize;
            GUI.skin.verticalSliderThumb.fixedWidth = scrollbarSize;
            GUI.skin.horizontalScrollbar.fixedHeight = scrollbarSize;
            GUI.skin.horizontalScrollbarThumb.fixedHeight = scrollbarSize;
            GUI.skin.horizontalSliderThumb.fixedHeight = scrollbarSize;

            _ScrollPosition = GUILayout.BeginScrollView (_ScrollPosition, true, true);
            int pageSize = IsOpenStackTrace ? MAX_PAGE_SIZE : 40;
            // When the last page is full (y is 0), this points one past it, so every real page
            // takes the full-page branch below. Example: 20 entries at page size 10 give x 2, y 0
            // and lastPageIndex 2, so page 1 shows entries 10 to 19. With 25 entries, x is 3 and y
            // is 5, so page 2 shows entries 20 to 24.
            int lastPageIndex = _CurrentTotalPage.y > 0 ? _CurrentTotalPage.x - 1 : _CurrentTotalPage.x;
            
            // With no entries, x and y are both 0, this evaluates to 0, and the loop draws
            // nothing.
            int listDataSize =  _CurrentPageIndex == lastPageIndex ? _CurrentTotalPage.y : pageSize;
            
            int currentPageStartIndex = _CurrentPageIndex * pageSize;
            for (int i = currentPageStartIndex; i < currentPageStartIndex + listDataSize; i++) {
                var log = _ListLogs[i];
                // The check compares with the previous list entry even when it sits on the
                // previous page, so the first entry on a page can be hidden too.
                if (IsCollapse && i > 0) {
                    string message = _ListLogs[i - 1].rawMessage;
                    if (log.rawMessage == message) {
                        continue;
                    }
                }
                // A new style per entry keeps the type colour from being written into the shared
                // skin box style.
                GUIStyle boxStyle = new GUIStyle(GUI.skin.box);
                boxStyle.alignment = UnityEngine.TextAnchor.MiddleLeft;
                boxStyle.normal.textColor = logTypeColors[log.type];
                boxStyle.hover.textColor = logTypeColors[log.type];
                boxStyle.fontSize = LogFontSize;
                

                GUILayout.Box(log.message, boxStyle);
                if (IsOpenStackTrace && log.stackTrace.Length > 0)
                {
                    boxStyle = new GUIStyle(GUI.skin.box);
                    boxStyle.normal.textColor = Color.white;
                    boxStyle.hover.textColor = Color.white;
                    boxStyle.fontSize = _LogStackTraceFontSize;
                    boxStyle.alignment = UnityEngine.TextAnchor.MiddleLeft;
                    GUILayout.Box (log.stackTrace, boxStyle);
                }
            }
            GUILayout.EndScrollView ();
        }

        /// <summary>
        /// Example: 45 entries with stack traces off (page size 40) give 2 pages with 5 on the
        /// last. Switching traces on (page size 10) gives 5 pages with 5 on the last.
        /// </summary>
        private void _RefreshTotalPageSize () {
            int pageSize = IsOpenStackTrace ? MAX_PAGE_SIZE : 40;
            int lastPageSize = _ListLogs.Count % pageSize;
            if (lastPageSize != 0) {
                _CurrentTotalPage.x = _ListLogs.Count / pageSize + 1;
                _CurrentTotalPage.y = lastPageSize;
            } else {
                _CurrentTotalPage.x = _ListLogs.Count / pageSize;
                _CurrentTotalPage.y = 0;
            }
            // Keeps the current page in range after trimming or a page size change; for example,
            // index 4 of 5 pages becomes 1 when 45 entries switch to page size 40.
            _CurrentPageIndex = Mathf.Min(_CurrentPageIndex, Mathf.Max(_CurrentTotalPage.x - 1, 0));
        }

        /// <summary>
        /// Measures the size msg would take in a box. It sets alignment on the shared skin box
        /// style itself, not on a copy.
        /// </summary>
        private Vector2 GetFontSize (string msg) {
            var text = new GUIContent (msg);
            GUIStyle style = GUI.skin.box;
            style.alignment = TextAnchor.MiddleLeft;
            return style.CalcSize (text);
        }

        // draw the title bar
        private void _DrawTitleBar () {
            GUIStyle btnStyle = new GUIStyle(GUI.skin.button);
            btnStyle.fontSize = 25;
            btnStyle.alignment = TextAnchor.MiddleCenter;

            GUILayout.BeginHorizontal ();
            if (GUILayout.Button (_BtnReset, btnStyle)) {
                windowRect = resetWindowRect;
            }
            // A spacer of screen width minus 200 pixels pushes the second button toward the right
            // of the window.
            GUILayout.Space (Screen.width - 200);
            if (GUILayout.Button (_BtnReset, btnStyle)) {
                windowRect = resetWindowRect;
            }
            GUILayout.EndHorizontal ();
        }

        /// <summary>
        /// Runs after the list is drawn, so page changes made here show from the next GUI pass.
        /// </summary>
        private void _DrawToolbar () {
            GUILayout.BeginHorizontal ();
            // 按钮样式
            GUIStyle btnStyle = new GUIStyle(GUI.skin.button);
            btnStyle.fontSize = BtnFontSize;
            btnStyle.alignment = TextAnchor.MiddleCenter;

            if (GUILayout.Button(_BtnReset, btnStyle))
            {
                windowRect = resetWindowRect;
            }
            GUILayout.Button(_BtnSend, btnStyle);
            if (GUILayout.Button(_BtnClose, btnStyle))
            {
                Visible = false;
            }
            if (GUILayout.Button(_BtnStatckTrace, btnStyle))
            {
                IsOpenStackTrace = !IsOpenStackTrace;
            }
            if (GUILayout.Button(_BtnLastPage, btnStyle) && _CurrentTotalPage.x > 0)
            {
                // Wraps around: going back from the first page lands on the last. With no logs
                // there is no page to move to.
                _CurrentPageIndex = (_CurrentPageIndex - 1 + _CurrentTotalPage.x) % _CurrentTotalPage.x;
            }
            if (GUILayout.Button(_BtnNextPage, btnStyle) && _CurrentTotalPage.x > 0)
            {
                // Adding the page count before the modulo keeps the result non-negative; with 3
                // pages, index 2 moves to 0.
                _CurrentPageIndex = (_CurrentPageIndex + 1 + _CurrentTotalPage.x) % _CurrentTotalPage.x;
            }
            if (GUILayout.Button(_BtnHomePage, btnStyle))
            {
                _CurrentPageIndex = 0;
            }
            if (GUILayout.Button(_BtnEndPage, btnStyle) && _CurrentTotalPage.x > 0)
            {
                // Lands on the last page; with 3 pages, (-1 + 3) % 3 is 2.
                _CurrentPageIndex = (-1 + _CurrentTotalPage.x) % _CurrentTotalPage.x;
            }
            GUILayout.Label(string.Format("Logs:{0}", _ListLogs.Count), btnStyle);
            GUILayout.Label(string.Format("Page:{0}/{1}", _CurrentPageIndex + 1, _CurrentTotalPage.x), btnStyle);
            
            // 是否自动跟随最新数据
            btnStyle.normal.textColor = _IsFollowBottom ? Color.red : Color.white;
            btnStyle.hover.textColor =  _IsFollowBottom ? Color.red : Color.white;
            if (GUILayout.Button(_BtnFollow, btnStyle))
            {
                _IsFollowBottom = !_IsFollowBottom;
            }
            
            btnStyle.normal.textColor = Color.white;
            btnStyle.hover.textColor = Color.white;
            if (GUILayout.Button(_BtnReset, btnStyle))
            {
                windowRect = resetWindowRect;
            }
            
            // While following, every pass jumps to the last page, overriding any page button
            // pressed in the same pass.
            if (_IsFollowBottom && _CurrentTotalPage.x > 0)
            {
                _CurrentPageIndex = (-1 + _CurrentTotalPage.x) % _CurrentTotalPage.x;
            }
            GUILayout.EndHorizontal();
        }

        private void OnGUI () {
            if (!Visible) {
                return;
            }

            _WinStyle = new GUIStyle (GUI.skin.window);
            _WinStyle.fontSize = WinFontSize;
            // GUILayout.Window returns the rect after dragging and layout, so storing it keeps the
            // window where the user left it. The fixed id 123456 identifies this window across
            // passes.
            windowRect = GUILayout.Window (123456, windowRect, _DrawConsoleWindow, windowTitle, _WinStyle);
        }

        /// <summary>
        /// Builds one outer div per shown entry, coloured by log type, with an inner div for the
        /// message and, when present, one for the stack trace. Each text is passed through
        /// Assist.StripHTML first. Covers the whole list, not just the current page.
        /// </summary>
        public string GetHtmlForLog () {
            string htmlTxt = string.Empty;
            for (int i = 0; i < _ListLogs.Count; i++) {
                var log = _ListLogs[i];
                if (IsCollapse && i > 0) {
                    string message = _ListLogs[i - 1].rawMessage;
                    if (log.rawMessage == message) {
                        continue;
                    }
                }
                
                Color logColor = logTypeColors[log.type];
                string logHtml = "<div class='tag_0' style='color:" + Assist.ToRGBHex(logColor) + "'>\n";
                logHtml += "\r\r<div class='tag_1'>";
                logHtml += Assist.StripHTML(log.message) + "<br/>";
                logHtml += "</div><br/>\n";
                if (log.stackTrace.Length > 0) {
                    logHtml += "\r\r\r\r<div class='tag_2' style='color:" + Assist.ToRGBHex(Color.white) + "'>";
                    logHtml += Assist.StripHTML(log.stackTrace) + "<br/>";
                    logHtml += "</div>\n";
                }
                logHtml += "</div>\n";
                htmlTxt += logHtml;
            }
            return htmlTxt;
        }
    }
}
