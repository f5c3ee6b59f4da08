/*
 * Downloads an installer with pause, resume and retry, checks it with Utils.Check, then launches
 * it. Init gets the URL and checksum from Utils.GetData, takes the file name from the URL and the
 * size from a HEAD request. It then either launches a file that already passes the check or starts
 * DownloadFile on a worker thread. The worker appends 512-byte chunks to the shared _FileStream,
 * sending an HTTP Range from _Position when resuming, and updates the window through Invoke. The
 * flags, _Thread and the button's Tag coordinate the UI with the worker, whose finally block
 * closes the form and starts the installer.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;


namespace Rain
{
    public class RainClassroomUpdateForm : RainForms.ShadowForm
    {
        /// <summary>
        /// Stays -1 unless the constructor receives a positive integer; sent to Utils.GetData
        /// together with _OfficeVersion.
        /// </summary>
        private int _UserID = -1;
        private string _OfficeVersion;

        /// <summary>
        /// Init always overwrites this with the URL from Utils.GetData before any download starts.
        /// </summary>
        private string _Url = "http://downloads.example/RainClassroom_2.1.exe?_dt=2018020101";
        /// <summary>
        /// Expected checksum from Utils.GetData, passed to each Utils.Check call.
        /// </summary>
        private string _MD5 = string.Empty;
        /// <summary>
        /// 下载文件预存路径
        /// </summary>
        private string _TempPath = System.IO.Path.Combine(Path.GetTempPath(), "RainClassroom");
        /// <summary>
        /// 下载的文件名
        /// </summary>
        private string _FileName = "RainClassroom_2.1.exe";
        /// <summary>
        /// In this code it is assigned only through the ref argument of Utils.Check. It stays open
        /// across pauses, so a resumed run keeps writing after the bytes already saved; it is
        /// closed when a download completes, or in Dispose.
        /// </summary>
        private FileStream _FileStream;
        private bool _CheckHasError;
        /// <summary>
        /// Bytes written so far. DownloadFile sends it as the Range start and counts from it, so
        /// after a pause at 1,048,576 bytes the next request asks for byte 1,048,576 onward.
        /// </summary>
        private long _Position = 0;
        /// <summary>
        /// Full size from the HEAD request in Init; used as the progress maximum because a ranged
        /// response's length covers only the remaining bytes.
        /// </summary>
        private long _ServerFileLength;

        /// <summary>
        /// DownloadFile sets this to null in its finally; btnRetry_Click and OnClosing start a new
        /// worker only when it is null.
        /// </summary>
        private Thread _Thread;
        /// <summary>
        /// The worker reads _Stop and _Quit before writing each chunk; either one ends the loop
        /// without marking the download complete.
        /// </summary>
        private bool _Stop = false;
        private bool _Quit = false;
        /// <summary>
        /// Set when a download loop ends without _Stop or _Quit, or when Init finds the file
        /// already present; OnClosing then skips the quit prompt.
        /// </summary>
        private bool _Complete = false;
        /// <summary>
        /// Serializes DownloadFile runs, so a newly started worker waits until the previous one has
        /// finished its finally block.
        /// </summary>
        private object _LockObj = new object();

        /// <summary>
        /// Raw culture argument, passed to the installer as /lang= when it is not empty.
        /// </summary>
        private string _CultureName = String.Empty;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label labelUpdate1;
        /// <summary>
        /// Its Tag holds the state read by btnRetry_Click and OnClosing: "Cancel" while
        /// downloading, "Continue" after a pause or error, "Retry" after the URL or size lookup
        /// failed.
        /// </summary>
        private Button btnCancel;
        private Label labelUpdate;
        private PictureBox pictureBoxUpdate;
        private ImageList imgList;
        private ToolTip toolTip;
        private PictureBox pbClose;
        private PictureBox pbMinimize;
        private MyProgressBar progressBarUpdate;

        /// <summary>
        /// Used by DownloadFileOld to bring the started installer's window forward.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        /// <summary>
        /// Used by StartProcess for the same purpose.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        public RainClassroomUpdateForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only "zh-cn" in any letter case selects Chinese resources; any other value, including an
        /// empty string, selects English, while _CultureName keeps the raw text.
        /// </summary>
        internal void ApplyResources(string cultureName)
        {
            _CultureName = cultureName;
            Rain.Properties.Resources.Culture = new System.Globalization.CultureInfo(cultureName.ToLower() == "zh-cn" ? "zh-CN" : "en-US");

            Text = Rain.Properties.Resources.Rain_classroom_update;
            labelUpdate.Text = Rain.Properties.Resources.Loading;
            labelUpdate1.Text = Rain.Properties.Resources.Download_amount;
            btnCancel.Text = Rain.Properties.Resources.Cancel;
            btnCancel.Tag = "Cancel";
        }

        /// <summary>
        /// Runs from the Load handler and again from the Retry button; each run fetches a fresh URL
        /// and checksum.
        /// </summary>
        private void Init()
        {
            btnCancel.Text = Rain.Properties.Resources.Cancel;
            btnCancel.Tag = "Cancel";

            if (!Directory.Exists(_TempPath))
            {
                Directory.CreateDirectory(_TempPath);
            }

            string url = string.Empty;
            string md5 = string.Empty;
            Utils.GetData(ref url, ref md5, _UserID, _OfficeVersion);

            _Url = url;
            _MD5 = md5;

            // Takes the file name from the URL: "RainClassroom", any character, then the shortest
            // run up to "exe". A URL whose path ends in RainClassroom_2.1.exe yields exactly
            // RainClassroom_2.1.exe, with the query left off.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("RainClassroom.(.*?)exe");
            System.Text.RegularExpressions.Match match = regex.Match(_Url);

            _FileName = match.Value;

            // The HEAD request is skipped when no URL came back; the check below already fails on
            // the empty URL alone.
            if (!string.IsNullOrEmpty(url))
            {
                _ServerFileLength = GetHttpLength(_Url);
            }

            // Any of the three failures shows the window, switches the button to Retry so the next
            // click calls Init again, and returns before any download starts.
            if (string.IsNullOrEmpty(url) || !match.Success || _ServerFileLength == 0)
            {
                Show();
                btnCancel.Tag = "Retry";
                btnCancel.Text = Rain.Properties.Resources.Retry;
                MessageBox.Show(Rain.Properties.Resources.Get_url_fail, Rain.Properties.Resources.Error);
                return;
            }
            //检查本地文件是否已经下载
            if (Utils.Check(Path.Combine(_TempPath, _FileName), _MD5, ref _FileStream, ref _CheckHasError))
            {
                // _Complete is set before Close so OnClosing launches straight through without the
                // quit prompt.
                _Complete = true;
                StartProcess();
                Close();
                return;
            }
            // The download runs off the UI thread; the Invoke calls in DownloadFile carry progress
            // updates back to it.
            _Thread = new Thread(DownloadFile);
            _Thread.Start();
        }

        /// <summary>
        /// ApplyResources runs right after InitializeComponent, so the controls exist when their
        /// text is set.
        /// </summary>
        public RainClassroomUpdateForm(string cultureName, string userIDStr, string officeVersion) : this()
        {
            ApplyResources(cultureName);
            this.DoubleBuffered = true;
            int userId = -1;
            // A non-numeric, zero or negative id leaves _UserID at -1; an empty Office version
            // leaves _OfficeVersion null.
            if (int.TryParse(userIDStr, out userId) && userId > 0)
            {
                this._UserID = userId;
            }
            if (!string.IsNullOrEmpty(officeVersion))
            {
                this._OfficeVersion = officeVersion;
            }
        }

        private void RainClassroomUpdateForm_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Pauses the worker while the quit prompt is open. Choosing Cancel starts a new worker,
        /// which resumes from _Position once any earlier run releases _LockObj.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            _Stop = true;
            if (System.Windows.Forms.MessageBox.Show(Rain.Properties.Resources.Quit_update, Rain.Properties.Resources.Prompt, System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                _Quit = true;
                if (_Stop || _Thread == null)
                {
                    Close();
                }
            }
            else
            {
                _Stop = false;
                _Thread = new Thread(DownloadFile);
                _Thread.Start();
            }
        }

        /// <summary>
        /// When _Stop is set, a new worker is started and the flag is then cleared; otherwise
        /// setting the flag pauses the running worker.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            if (_Stop)
            {
                _Thread = new Thread(DownloadFile);
                _Thread.Start();
            }
            _Stop = !_Stop;
        }

        /// <summary>
        /// http下载文件
        /// </summary>
        public void DownloadFileOld()
        {
            // Downloads the whole file in one pass into a freshly created file, with no range
            // request, and starts the installer itself when the check passes.
            Stream stream = null;
            Stream fileStream = null;

            try
            {
                string saveFile = Path.Combine(_TempPath, _FileName);
                //打开网络连接
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(_Url);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // Here the progress maximum comes from the response length, since the full file is
                // requested.
                long totalBytes = response.ContentLength;

                Invoke(new Action(() =>
                {
                    this.progressBarUpdate.Maximum = (int)totalBytes;
                }));
                //创建一个Stream
                stream = response.GetResponseStream();
                stream.ReadTimeout = 6000;
                //创建本地文件写入流
                fileStream = new FileStream(saveFile, FileMode.Create);

                long totalDownloadedByte = 0;
                //创建Byte缓存
                byte[] by = new byte[512];
                //实际读取的大小
                int osize = stream.Read(by, 0, by.Length);
                //还有数据
                while (osize > 0)
                {
                    if (_Stop || _Quit)
                        break;
                    HttpStatusCode statusCode = ((HttpWebResponse)request.GetResponse()).StatusCode;
                    totalDownloadedByte = osize + totalDownloadedByte;
                    System.Windows.Forms.Application.DoEvents();
                    fileStream.Write(by, 0, osize);
                    Invoke(new Action(() =>
                    {
                        this.progressBarUpdate.Value = (int)totalDownloadedByte;
                    }));
                    osize = stream.Read(by, 0, by.Length);
                    System.Windows.Forms.Application.DoEvents();
                }

                if (!_Stop && !_Quit)
                {
                    _Complete = true;
                }

            }
            catch (System.Exception ex)
            {
                _Stop = true;
                btnCancel.Text = Rain.Properties.Resources.Continue;
                Invoke(new Action(() =>
                {
                    MessageBox.Show(this, string.Format("更新异常：{0}", ex.Message), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }

                if (_Complete)
                {
                    bool validation = Utils.Check(Path.Combine(_TempPath, _FileName), _MD5, ref _FileStream, ref _CheckHasError, false);
                    if (!validation)
                    {
                        Invoke(new Action(() =>
                        {
                            MessageBox.Show(this, Rain.Properties.Resources.Fail_check, Rain.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }

                    Invoke(new Action(() =>
                    {
                        this.Close();
                    }));

                    if (validation)
                    {
                        Process p = null;
                        if (string.IsNullOrEmpty(_CultureName))
                        {
                            p = System.Diagnostics.Process.Start(Path.Combine(_TempPath, this._FileName));
                        }
                        else
                        {
                            p = Process.Start(Path.Combine(_TempPath, _FileName), string.Format(@"/lang={0}", _CultureName));
                        }
                        SwitchToThisWindow(p.MainWindowHandle, true);
                    }
                }

                if (_Quit)
                {
                    Invoke(new Action(() =>
                    {
                        this.Close();
                    }));
                }
            }
        }

        /// <summary>
        /// http下载文件
        /// </summary>
        public void DownloadFile()
        {
            // Holding the lock for the whole run keeps two workers from writing to _FileStream at
            // once.
            lock(_LockObj)
            {
                Stream stream = null;
                HttpWebRequest request = null;

                try
                {
                    //打开网络连接
                    request = (HttpWebRequest)HttpWebRequest.Create(_Url);
                    // On the first run _Position is 0 and the whole file is requested; after a
                    // pause only the rest is requested.
                    if (_Position > 0)
                    {
                        request.AddRange(_Position);
                    }

                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    long totalBytes = _ServerFileLength;
                    Invoke(new Action(() =>
                    {
                        this.progressBarUpdate.Maximum = (int)totalBytes;
                    }));

                    //创建一个Stream
                    stream = response.GetResponseStream();
                    stream.ReadTimeout = 10000;
                    // Counting starts at _Position, so the bar and label continue from where the
                    // last run stopped.
                    long totalDownloadedByte = _Position;
                    //创建Byte缓存
                    byte[] by = new byte[512];
                    //实际读取的大小
                    int osize = stream.Read(by, 0, by.Length);
                    //还有数据
                    while (osize > 0)
                    {
                        // Checked before writing, so the chunk just read is dropped on pause.
                        // _Position has not counted it yet, so the next ranged request fetches it
                        // again.
                        if (_Stop || _Quit)
                            break;

                        totalDownloadedByte = osize + totalDownloadedByte;
                        System.Windows.Forms.Application.DoEvents();
                        _FileStream.Write(by, 0, osize);
                        Invoke(new Action(() =>
                        {
                            this.progressBarUpdate.Value = (int)totalDownloadedByte;
                        }));
                        // Updated only after the chunk is written, which keeps it equal to the
                        // number of bytes in the file.
                        _Position = totalDownloadedByte;
                        osize = stream.Read(by, 0, by.Length);
                        Invoke(new Action(() =>
                        {
                            // Shown in MB to one decimal: 1,572,864 of 52,428,800 bytes reads
                            // "1.5MB/50MB".
                            this.labelUpdate1.Text = string.Format("{0}MB/{1}MB", Math.Round(totalDownloadedByte / 1024.0 / 1024, 1), Math.Round(totalBytes / 1024.0 / 1024, 1));
                        }));
                        System.Windows.Forms.Application.DoEvents();
                    }

                    if (!_Stop && !_Quit)
                    {
                        _Complete = true;
                    }

                }
                catch (System.Exception ex)
                {
                    // Any failure pauses the download and sets the button to Continue, so the next
                    // click resumes from _Position through the default branch of btnRetry_Click.
                    _Stop = true;
                    btnCancel.Tag = "Continue";
                    Invoke(new Action(() =>
                    {
                        btnCancel.Text = Rain.Properties.Resources.Continue;
                        MessageBox.Show(this, Rain.Properties.Resources.Update_exception, Rain.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }

                    // The file is closed only on completion; after a pause or error it stays open
                    // for the next resumed run.
                    if (_Complete)
                    {
                        if (_FileStream!= null)
                            _FileStream.Close();
                    }

                    if (_Complete)
                    {
                        // The check runs after the file is closed. A failure is reported, but the
                        // form closes either way and only a passing file is launched.
                        bool validation = Utils.Check(Path.Combine(_TempPath, _FileName), _MD5, ref _FileStream, ref _CheckHasError, false);
                        if (!validation)
                        {
                            Invoke(new Action(() =>
                            {
                                MessageBox.Show(this, Rain.Properties.Resources.Fail_check, Rain.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }));
                        }

                        // This Close runs while the worker is still alive, so OnClosing cancels it
                        // and sets _Quit; the Close further down then succeeds once _Thread is
                        // null.
                        Invoke(new Action(() =>
                        {
                            this.Close();
                        }));

                        if (validation)
                        {
                            StartProcess();
                        }
                    }

                    // Clearing the field tells btnRetry_Click and OnClosing that no worker is
                    // running.
                    _Thread = null;

                    // When a close was held back while this thread was alive, closing again now
                    // lets it finish.
                    if (_Quit)
                    {
                        Invoke(new Action(() =>
                        {
                            this.Close();
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Launches the installer on its own thread, so the two-second wait does not block the
        /// window. The wait gives the new process time to create its main window before it is
        /// brought to the front.
        /// </summary>
        private void StartProcess()
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    Process p = null;

                    if (string.IsNullOrEmpty(_CultureName))
                    {
                        p = Process.Start(Path.Combine(_TempPath, _FileName));
                    }
                    else
                    {
                        p = Process.Start(Path.Combine(_TempPath, _FileName), string.Format(@"/lang={0}", _CultureName));
                    }
                    Thread.Sleep(2000);
                    SetForegroundWindow(p.MainWindowHandle);
                }
                catch (Win32Exception)
                {
                    // A Process.Start failure raising Win32Exception shows an error; any other
                    // exception is ignored.
                    MessageBox.Show(Rain.Properties.Resources.Update_exception, Rain.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                { }
            });
            thread.Start();
        }
        /// <summary>
        /// 获取文件长度
        /// </summary>
        private long GetHttpLength(string url)
        {
            // Returns 0 for a non-200 status or a WebException; Init treats 0 as a failed lookup.
            long length = 0;
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.CreateDefault(new Uri(url));
                request.Method = "HEAD";
                // HEAD fetches only the headers, with a five-second timeout.
                request.Timeout = 5000;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                    length = response.ContentLength;
                response.Close();
                return length;
            }
            catch (WebException ex)
            {
                return 0;
            }
        }

        private void btn_MouseHover(object sender, EventArgs e)
        {
            if (!_Stop)
            {
                string text = Rain.Properties.Resources.Suspend_download;
            }
            else
            {
                string text = Rain.Properties.Resources.Continue_download;
            }
        }

        /// <summary>
        /// Dispatches on btnCancel.Tag: Retry reruns Init, Cancel pauses, and anything else, such
        /// as Continue, resumes only after the previous worker has cleared _Thread.
        /// </summary>
        private void btnRetry_Click(object sender, EventArgs e)
        {
            switch(btnCancel.Tag.ToString())
            {
                case "Retry":
                    Init();
                    break;
                case "Cancel":
                    // The worker leaves its loop before writing the next chunk; _Position and the
                    // still-open file keep the progress.
                    _Stop = true;
                    btnCancel.Text = Rain.Properties.Resources.Continue;
                    btnCancel.Tag = "Continue";
                    break;
                default:
                    if (_Thread == null)
                    {
                        // Both flags are cleared before the new worker starts, since it checks
                        // them before each chunk.
                        _Quit = false;
                        _Stop = false;
                        btnCancel.Text = Rain.Properties.Resources.Cancel;
                        btnCancel.Tag = "Cancel";
                        _Thread = new Thread(DownloadFile);
                        _Thread.Start();
                    }
                    break;
            }
        }

        /// <summary>
        /// Every close passes here, including those the worker makes through Invoke. _Stop is set
        /// first, so the worker pauses while the prompt is open.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            _Stop = true;
            if (!_Complete && !_Quit)
            {
                // Choosing Cancel keeps the form open and restarts the worker only if the button
                // still says Cancel and no worker is running, so a paused or failed download stays
                // paused.
                if (MessageBox.Show(Rain.Properties.Resources.Quit_update, Rain.Properties.Resources.Prompt, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    _Stop = false;
                    e.Cancel = true;
                    if (btnCancel.Tag.ToString() == "Cancel")
                    {
                        if (_Thread == null)
                        {
                            _Thread = new Thread(DownloadFile);
                            _Thread.Start();
                        }
                    }
                    return;
                }
            }

            // While a worker is alive, the close is held back; with _Quit set, the worker closes
            // the form itself at the end of its finally block.
            _Quit = true;
            if (_Thread != null && _Thread.IsAlive)
            {
                e.Cancel = true;
            }
        }

        private void RainClassroomUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        /// <summary>
        /// MouseEnter and MouseHover both show the hover image; MouseLeave restores the normal one.
        /// The minimize box follows the same pattern.
        /// </summary>
        private void pbClose_MouseHover(object sender, EventArgs e)
        {
            this.pbClose.Image = Rain.Properties.Resources.close_hover;
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            this.pbClose.Image = Rain.Properties.Resources.close;
        }

        /// <summary>
        /// Goes through OnClosing, which asks before quitting an unfinished download.
        /// </summary>
        private void pbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pbMinimize_MouseHover(object sender, EventArgs e)
        {
            this.pbMinimize.Image = Rain.Properties.Resources.minimize_hover;
        }

        private void pbMinimize_MouseLeave(object sender, EventArgs e)
        {
            this.pbMinimize.Image = Rain.Properties.Resources.minimize;
        }

        private void pbMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void pbMinimize_MouseEnter(object sender, EventArgs e)
        {
            this.pbMinimize.Image = Rain.Properties.Resources.minimize_hover;
        }

        private void pbClose_MouseEnter(object sender, EventArgs e)
        {
            this.pbClose.Image = Rain.Properties.Resources.close_hover;
        }

        /// <summary>
        /// _FileStream is closed here as well, since a paused or failed download leaves it open.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _FileStream != null)
            {
                _FileStream.Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the window; btnCancel's click goes to btnRetry_Click and the Load event runs
        /// Init.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RainClassroomUpdateForm));
            this.panel1 = new Panel();
            this.progressBarUpdate = new MyProgressBar();
            this.labelUpdate1 = new Label();
            this.btnCancel = new Button();
            this.labelUpdate = new Label();
            this.pictureBoxUpdate = new PictureBox();
            this.imgList = new ImageList(this.components);
            this.toolTip = new ToolTip(this.components);
            this.pbClose = new PictureBox();
            this.pbMinimize = new PictureBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxUpdate)).BeginInit();
            ((ISupportInitialize)(this.pbClose)).BeginInit();
            ((ISupportInitialize)(this.pbMinimize)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(248, 248, 248);
            this.panel1.Controls.Add(this.progressBarUpdate);
            this.panel1.Controls.Add(this.labelUpdate1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.labelUpdate);
            this.panel1.Controls.Add(this.pictureBoxUpdate);
            this.panel1.Location = new Point(10, 30);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(614, 180);
            this.panel1.TabIndex = 0;
            // 
            // progressBarUpdate
            // 
            this.progressBarUpdate.BackColor = Color.White;
            this.progressBarUpdate.Location = new Point(202, 76);
            this.progressBarUpdate.Name = "progressBarUpdate";
            this.progressBarUpdate.Size = new Size(392, 16);
            this.progressBarUpdate.TabIndex = 13;
            // 
            // labelUpdate1
            // 
            this.labelUpdate1.AutoSize = true;
            this.labelUpdate1.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.labelUpdate1.ForeColor = Color.FromArgb(102, 102, 102);
            this.labelUpdate1.Location = new Point(198, 105);
            this.labelUpdate1.Name = "labelUpdate1";
            this.labelUpdate1.Size = new Size(94, 24);
            this.labelUpdate1.TabIndex = 12;
            this.labelUpdate1.Text = "0MB/未知";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(200, 200, 200);
            this.btnCancel.CausesValidation = false;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(484, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(110, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnRetry_Click);
            // 
            // labelUpdate
            // 
            this.labelUpdate.Font = new Font("微软雅黑", 23F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.labelUpdate.ForeColor = Color.FromArgb(51, 51, 51);
            this.labelUpdate.Location = new Point(196, 26);
            this.labelUpdate.Name = "labelUpdate";
            this.labelUpdate.Size = new Size(173, 39);
            this.labelUpdate.TabIndex = 9;
            this.labelUpdate.Text = "正在下载更新...";
            // 
            // pictureBoxUpdate
            // 
            this.pictureBoxUpdate.Image = Rain.Properties.Resources.Group;
            this.pictureBoxUpdate.InitialImage = null;
            this.pictureBoxUpdate.Location = new Point(50, 48);
            this.pictureBoxUpdate.Name = "pictureBoxUpdate";
            this.pictureBoxUpdate.Size = new Size(90, 88);
            this.pictureBoxUpdate.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxUpdate.TabIndex = 8;
            this.pictureBoxUpdate.TabStop = false;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = Color.Transparent;
            this.imgList.Images.SetKeyName(0, "pause.png");
            this.imgList.Images.SetKeyName(1, "continue.png");
            // 
            // pbClose
            // 
            this.pbClose.Image = Rain.Properties.Resources.close;
            this.pbClose.Location = new Point(584, 6);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new Size(40, 22);
            this.pbClose.TabIndex = 1;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new EventHandler(this.pbClose_Click);
            this.pbClose.MouseEnter += new EventHandler(this.pbClose_MouseEnter);
            this.pbClose.MouseLeave += new EventHandler(this.pbClose_MouseLeave);
            this.pbClose.MouseHover += new EventHandler(this.pbClose_MouseHover);
            // 
            // pbMinimize
            // 
            this.pbMinimize.Image = Rain.Properties.Resources.minimize;
            this.pbMinimize.Location = new Point(544, 6);
            this.pbMinimize.Name = "pbMinimize";
            this.pbMinimize.Size = new Size(40, 22);
            this.pbMinimize.TabIndex = 2;
            this.pbMinimize.TabStop = false;
            this.pbMinimize.Click += new EventHandler(this.pbMinimize_Click);
            this.pbMinimize.MouseEnter += new EventHandler(this.pbMinimize_MouseEnter);
            this.pbMinimize.MouseLeave += new EventHandler(this.pbMinimize_MouseLeave);
            this.pbMinimize.MouseHover += new EventHandler(this.pbMinimize_MouseHover);
            // 
            // RainClassroomUpdateForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(634, 220);
            this.ControlBox = false;
            this.Controls.Add(this.pbMinimize);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.panel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RainClassroomUpdateForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.RainClassroomUpdateForm_FormClosing);
            this.Load += new EventHandler(this.RainClassroomUpdateForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxUpdate)).EndInit();
            ((ISupportInitialize)(this.pbClose)).EndInit();
            ((ISupportInitialize)(this.pbMinimize)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
