using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace webm
{
    public class Form1 : Form
    {
        /// <summary>
        /// "in" is the input file, "out" the output file (empty until one is typed) and "tempdir"
        /// the folder for the intermediate files of a join.
        /// </summary>
        public static Dictionary<string, string> PathList = new Dictionary<string, string>() {
            { "in", string.Empty },
            { "out", string.Empty },
            { "tempdir", Path.Combine(Path.GetTempPath(), "webm") }
        };
        public static string ffmpeg = "ffmpeg";
        public static string cmdapp = IsUnix() ? "env" : "cmd.exe";
        public List<string> extensions = new List<string>() { ".avi", ".mp4", ".mkv", ".webm", ".mov", ".ts", ".mpg", ".flv", ".wmv" };
        private IContainer components;
        private Label lblInfile;
        private TextBox tbInfile;
        private Label lblOutfile;
        private TextBox tbOutfile;
        private Button btnCombine;

        public Form1() {
            InitializeComponent();
            Directory.CreateDirectory(PathList["tempdir"]);
        }

        public void SetFile(object sender, EventArgs e) {
            PathList["in"] = tbInfile.Text;
            PathList["out"] = tbOutfile.Text;
        }

        /// <summary>
        /// The output file's folder and name with the suffix in place of its extension; with no
        /// output file set, Path.GetDirectoryName throws.
        /// </summary>
        public string GetCutOutPutName(string suffix) {
            string output = PathList["out"];
            return Path.Combine(Path.GetDirectoryName(output), Path.GetFileNameWithoutExtension(output) + suffix);
        }

        private void btnCombine_Click(object sender, EventArgs e) {
            new CombineForm().Show();
        }

        private static bool IsUnix() {
            return Environment.OSVersion.Platform == PlatformID.Unix;
        }

        /// <summary>
        /// Goes before ffmpeg in a command line for cmdapp: cmd.exe needs /c, env takes the
        /// program and its arguments as they are.
        /// </summary>
        public static string GetCallType() {
            return IsUnix() ? string.Empty : "/c";
        }

        public static int FloatToInt(float value) {
            return (int)Math.Round(value);
        }

        /// <summary>
        /// Waits for the program to end, since each step of a join reads the file that the one
        /// before wrote.
        /// </summary>
        public static void ExecuteProcess(string app, string args, bool show) {
            using (Process proc = StartProcess(app, args, show, false)) {
                proc.WaitForExit();
            }
        }

        /// <summary>
        /// A file left at the output by an earlier join is removed first, so a step that fails
        /// leaves no file for the steps after it to take as its result.
        /// </summary>
        public static void RunFFmpeg(string args, string output, bool show) {
            if (File.Exists(output))
                File.Delete(output);
            ExecuteProcess(cmdapp, string.Format("{0} {1} {2} -y \"{3}\"", GetCallType(), ffmpeg, args, output), show);
        }

        /// <summary>
        /// Reads the duration and, unless durationOnly is set, the size and frame rate of the
        /// first video stream from ffmpeg's report on the file.
        /// </summary>
        public static void GetClipInfo(ref int wid, ref int hgt, ref float fps, ref float duration, string file, bool durationOnly) {
            string report = ReadReport(string.Format("-i \"{0}\"", file));
            Match m = Regex.Match(report, @"Duration: (\d+):(\d+):(\d+\.?\d*)");
            if (m.Success)
                duration = int.Parse(m.Groups[1].Value) * 3600 + int.Parse(m.Groups[2].Value) * 60 + ParseFloat(m.Groups[3].Value);
            if (durationOnly)
                return;
            m = Regex.Match(report, @"Video: .*?, (\d+)x(\d+)");
            if (m.Success) {
                wid = int.Parse(m.Groups[1].Value);
                hgt = int.Parse(m.Groups[2].Value);
            }
            m = Regex.Match(report, @"Video: .*?(\d+\.?\d*) fps");
            if (m.Success)
                fps = ParseFloat(m.Groups[1].Value);
        }

        /// <summary>
        /// Runs volumedetect over the file from start, for length seconds when length is above
        /// zero. Key and Value are the gains in dB that bring the mean and the peak to 0 dB, zero
        /// where ffmpeg reports none.
        /// </summary>
        public static KeyValuePair<float, float> GetMeanMaxVolume(string file, int start, float length) {
            string span = (length > 0) ? string.Format(CultureInfo.InvariantCulture, "-t {0} ", length) : string.Empty;
            string report = ReadReport(string.Format("-ss {0} {1}-i \"{2}\" -af volumedetect -f null -", start, span, file));
            return new KeyValuePair<float, float>(-ReadVolume(report, "mean_volume"), -ReadVolume(report, "max_volume"));
        }

        private static float ReadVolume(string report, string name) {
            Match m = Regex.Match(report, name + @": (-?\d+\.?\d*) dB");
            return m.Success ? ParseFloat(m.Groups[1].Value) : 0;
        }

        private static float ParseFloat(string value) {
            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        private static string ReadReport(string args) {
            using (Process proc = StartProcess(ffmpeg, "-hide_banner " + args, false, true)) {
                string report = proc.StandardError.ReadToEnd();
                proc.WaitForExit();
                return report;
            }
        }

        /// <summary>
        /// Paths are joined with '\' as on Windows. On Unix, MONO_IOMAP maps them for the
        /// program's own file calls, and the arguments are mapped the same way for the programs
        /// it starts.
        /// </summary>
        private static Process StartProcess(string app, string args, bool show, bool readErrors) {
            ProcessStartInfo info = new ProcessStartInfo(app, IsUnix() ? args.Replace('\\', '/') : args);
            info.UseShellExecute = false;
            info.CreateNoWindow = !show;
            info.RedirectStandardError = readErrors;
            return Process.Start(info);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblInfile = new System.Windows.Forms.Label();
            this.tbInfile = new System.Windows.Forms.TextBox();
            this.lblOutfile = new System.Windows.Forms.Label();
            this.tbOutfile = new System.Windows.Forms.TextBox();
            this.btnCombine = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfile
            // 
            this.lblInfile.AutoSize = true;
            this.lblInfile.Location = new System.Drawing.Point(12, 15);
            this.lblInfile.Name = "lblInfile";
            this.lblInfile.Size = new System.Drawing.Size(31, 13);
            this.lblInfile.TabIndex = 0;
            this.lblInfile.Text = "Input";
            // 
            // tbInfile
            // 
            this.tbInfile.Location = new System.Drawing.Point(60, 12);
            this.tbInfile.Name = "tbInfile";
            this.tbInfile.Size = new System.Drawing.Size(300, 20);
            this.tbInfile.TabIndex = 1;
            this.tbInfile.TextChanged += new System.EventHandler(this.SetFile);
            // 
            // lblOutfile
            // 
            this.lblOutfile.AutoSize = true;
            this.lblOutfile.Location = new System.Drawing.Point(12, 41);
            this.lblOutfile.Name = "lblOutfile";
            this.lblOutfile.Size = new System.Drawing.Size(39, 13);
            this.lblOutfile.TabIndex = 2;
            this.lblOutfile.Text = "Output";
            // 
            // tbOutfile
            // 
            this.tbOutfile.Location = new System.Drawing.Point(60, 38);
            this.tbOutfile.Name = "tbOutfile";
            this.tbOutfile.Size = new System.Drawing.Size(300, 20);
            this.tbOutfile.TabIndex = 3;
            this.tbOutfile.TextChanged += new System.EventHandler(this.SetFile);
            // 
            // btnCombine
            // 
            this.btnCombine.Location = new System.Drawing.Point(60, 64);
            this.btnCombine.Name = "btnCombine";
            this.btnCombine.Size = new System.Drawing.Size(75, 23);
            this.btnCombine.TabIndex = 4;
            this.btnCombine.Text = "Combine";
            this.btnCombine.UseVisualStyleBackColor = true;
            this.btnCombine.Click += new System.EventHandler(this.btnCombine_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 99);
            this.Controls.Add(this.btnCombine);
            this.Controls.Add(this.tbOutfile);
            this.Controls.Add(this.lblOutfile);
            this.Controls.Add(this.tbInfile);
            this.Controls.Add(this.lblInfile);
            this.Name = "Form1";
            this.Text = "webm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
