/*
 * Collects video files in a list, from a file dialog or by dragging them onto the form, lets the
 * user reorder them, and joins them in list order with ffmpeg through the main form's static
 * helpers and its PathList of folders. Without crossfade, or with an empty list, the files go
 * through ffmpeg's concat protocol with streams copied. With crossfade, each clip's length sets
 * its start offset, and each clip's video gets alpha fades, is shifted to that offset and is
 * overlaid onto a black canvas encoded as huffyuv. With the audio option and two or more clips,
 * each clip's sound is faded, padded with leading silence and mixed into one wav, which is then
 * muxed with the video. Once the output exists, it is put into the main form's input box and this
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;

namespace webm
{
    public class CombineForm : Form
    {
        /// <summary>
        /// The main form, taken as the first open form; its extensions list fills the file dialog
        /// filter.
        /// </summary>
        private Form1 parentform;
        private IContainer components;
        private ListBox lbFiles;
        private Button btnHome;
        private Button btnUp;
        private Button btnDown;
        private Button btnEnd;
        private CheckBox chkFade;
        private Button btnJoin;
        private Button btnInput;
        private CheckBox chkAudio;
        public List<float> maxVols = new List<float>();

        /// <summary>
        /// Dropping files on the form adds them to the list through hdlEnter and hdlDrop.
        /// </summary>
        public CombineForm() {
            parentform = Application.OpenForms[0] as Form1;
            InitializeComponent();
            this.AllowDrop = true;
            this.DragDrop += new DragEventHandler(hdlDrop);
            this.DragEnter += new DragEventHandler(hdlEnter);
        }
        /// <summary>
        /// Dropped names are sorted with the default string comparison and then appended after the
        /// entries already listed. Files picked in the dialog are added without sorting.
        /// </summary>
        public void AddFiles(string[] files) {
            var orderedFiles = new List<string>(files);
            orderedFiles.Sort();

            lbFiles.Items.AddRange(orderedFiles.ToArray());
        }
        /// <summary>
        /// Only file drops get the Copy effect; for any other data the effect stays None, so no
        /// drop follows.
        /// </summary>
        private void hdlEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }
        /// <summary>
        /// With extensions ".mp4" and ".avi", the filter becomes "Video Files |*.mp4;*.avi;|All
        /// Files (*.*)|*.*", and FilterIndex 1 selects the video group.
        /// </summary>
        private void btnInput_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Video Files |";
            foreach (var x in parentform.extensions) {
                ofd.Filter += "*" + x + ";";
            }
            ofd.Filter += "|All Files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.Multiselect = true;
            // The dialog opens in the folder of the main form's current input file when that file
            // exists, otherwise in the temp folder.
            var inputFile = Form1.PathList["in"];
            if (inputFile.Length > 0 && File.Exists(inputFile))
                ofd.InitialDirectory = Path.GetDirectoryName(inputFile);
            else
                ofd.InitialDirectory = Form1.PathList["tempdir"];

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                foreach (var t in ofd.FileNames)
                    lbFiles.Items.Add(t);

        }

        /// <summary>
        /// The four move buttons pass a direction and the list to ReorderImages.MoveItem. List
        /// order is the join order, and it decides which clips fade in or out.
        /// </summary>
        private void btnHome_Click(object sender, EventArgs e) {
            ReorderImages.MoveItem(ReorderImages.MoveE.E_TOP, ref lbFiles);
        }

        private void btnUp_Click(object sender, EventArgs e) {
            ReorderImages.MoveItem(ReorderImages.MoveE.E_UP, ref lbFiles);
        }

        private void btnDown_Click(object sender, EventArgs e) {
            ReorderImages.MoveItem(ReorderImages.MoveE.E_DOWN, ref lbFiles);
        }

        private void btnEnd_Click(object sender, EventArgs e) {
            ReorderImages.MoveItem(ReorderImages.MoveE.E_BOTTOM, ref lbFiles);
        }

        /// <summary>
        /// For each file, in list order, stores its name, its length less one second and its start
        /// offset, which is the sum of the earlier shortened lengths. Width, height and fps are
        /// passed by reference to GetClipInfo on every call. Example: if FloatToInt gives 10 and 8,
        /// the entries become (a, 9, 0) and (b, 7, 9). Clip b then starts at second 9, during the
        /// last second of clip a.
        /// </summary>
        void GetAudioInfo(ListBox.ObjectCollection files, ref List<Tuple<string, float, float>> fileInfo, ref int wid, ref int hgt, ref float fps) {
            float overlapOffset = 0;
            for (int i = 0; i < files.Count; i++) {
                float duration = 0;
                Form1.GetClipInfo(ref wid, ref hgt, ref fps, ref duration, files[i] as string, i != 0);
                // Removing one second from each length gives the one-second overlap in which the
                // fades happen.
                duration = Form1.FloatToInt(duration) - 1;

                fileInfo.Add(new Tuple<string, float, float>(files[i] as string, duration, overlapOffset));
                overlapOffset += duration;
            }
        }
        /// <summary>
        /// Builds and runs the join command, then hands the result to the main form. Both branches
        /// leave cmd empty when no files are listed.
        /// </summary>
        void btnJoin_Click(object sender, EventArgs e) {
            float fps = 60;
            int wid = 0;
            int hgt = 0;
            int lastIdx = lbFiles.Items.Count - 1;
            string cmd = string.Empty;
            string filter = string.Empty;
            string inputs = string.Empty;
            string outputfile = string.Empty;
            string lastInput = string.Empty;

            var fileInfo = new List<Tuple<string,float,float>>();

            GetAudioInfo(lbFiles.Items, ref fileInfo, ref wid, ref hgt, ref fps);

            string lastclipprocessed = string.Empty;
            // Crossfade needs at least one measured clip; otherwise the concat branch below runs.
            if (chkFade.Checked && fileInfo.Count > 0) {
                // Sound is mixed only for two or more clips. Otherwise lastclipprocessed stays
                // empty, and the video is written straight to the final output.
                if (chkAudio.Checked && fileInfo.Count > 1) {
                    var tempdir = Form1.PathList["tempdir"] + "\\";
                    for (int i = 0; i < fileInfo.Count; i++) {
                        var ccs = tempdir + string.Format("combined{0}.wav", i);
                        // The running mix is raised by 6 dB and each newly added clip is lowered
                        // by 0.1 dB before they are mixed.
                        float cvol = 6;
                        float avol = -0.1f;
                        var fname = fileInfo.ElementAt(i).Item1;
                        var duration = fileInfo.ElementAt(i).Item2;
                        var offset = fileInfo.ElementAt(i).Item3;
                        // The first clip only gets a fade-out and no silence, because its offset
                        // is 0, and it starts the running mix.
                        if(i==0)
                            lastclipprocessed = FadeSilence(fname, duration, i!=0, i != lastIdx, offset);
                        else
                        {
                            var cs = FadeSilence(fname, duration, i != 0, i != lastIdx, offset);
                            // Each later clip is already padded with silence up to its offset, so
                            // mixing it with the running mix at full length places it at the right
                            // time. The result goes to combined{i}.wav and becomes the new running
                            // mix.
                            var cmd2 = string.Format("-i \"{0}\" -i \"{1}\" -filter_complex \"[0:0]volume={2}dB[a0];[1:0]volume={3}dB[a1];[a0][a1]amix=inputs=2:duration=longest\" -ac 2 -acodec pcm_s16le", lastclipprocessed, cs, cvol, avol);

                            Form1.RunFFmpeg(cmd2, ccs, false);
                            lastclipprocessed = ccs;
                        }
                    }
                }
                // Clips are added as inputs in list order, so input i is clip i. The black color
                // source comes after them, at index lastIdx + 1.
                inputs = Form1.GetCallType() + " " + Form1.ffmpeg;
                foreach (string v in lbFiles.Items) {
                    inputs += string.Format(" -i \"{0}\"", v);
                }

                inputs += string.Format(" -f lavfi -i color=black:s={0}x{1} -filter_complex ", wid, hgt);
                for (int i = 0; i < lbFiles.Items.Count; i++) {
                    // Each clip is converted to a format with alpha and to the common fps. For
                    // example, 60 is written as "60.00".
                    filter += string.Format("[{0}:v]format=pix_fmts=yuva420p,fps={1}", i, fps.ToString("00.00"));

                    if (i != 0)
                        filter += ",fade=t=in:st=0:d=1:alpha=1";
                    if (i != lastIdx)
                        filter += string.Format(",fade=t=out:st={0}:d=1:alpha=1", fileInfo.ElementAt(i).Item2);
                    // setpts restarts the clip's timestamps at zero and adds its offset. With the
                    // example above, clip b's frames begin at 9 s.
                    filter += string.Format(",setpts=PTS-STARTPTS+{0}/TB[v{1}];", fileInfo.ElementAt(i).Item3,  i);
                }
                // Example: the last entry (b, 7, 9) gives 9 + 7 + 1 = 17 seconds, because the last
                // clip does not lose its overlap second.
                int totalDuration = Form1.FloatToInt(fileInfo.Last().Item3 + fileInfo.Last().Item2 + 1);

                // The canvas is trimmed to the last clip's offset plus its whole length (its
                // duration lacks the second of an overlap that follows no clip), which sets
                // the length of the whole output; the fps matches the clips so overlay does not
                // duplicate or drop frames.
                filter += string.Format("[{0}:v]scale={1}x{2},trim=duration={3},fps={4}[over0]; ", lastIdx + 1, wid, hgt, totalDuration, fps.ToString("00.00"));

                // Each clip is overlaid on the result of the previous step. For two clips:
                // "[over0][v0]overlay[over1]; [over1][v1]overlay=format=yuv420[outv]". Later clips
                // are drawn on top, so a fade-in shows through alpha over the clip that is fading
                // out.
                for (int i = 0; i <= lbFiles.Items.Count - 1; i++) {
                    filter += string.Format("[over{0}][v{0}]overlay{1} ", i, (i == lbFiles.Items.Count - 1) ? "=format=yuv420[outv]" : (string.Format("[over{0}];", i + 1)));
                }
                // Names come from the main form's cut-output naming. If that throws, they come
                // from GetOutputFile. The silent video file is always placed in the temp folder.
                try {
                    var frm = Application.OpenForms[0] as Form1;
                    outputfile = frm.GetCutOutPutName(".avi");
                    
                    lastInput = frm.GetCutOutPutName("_vid.avi");
                    lastInput = Form1.PathList["tempdir"] + "\\" + Path.GetFileName(lastInput);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                    outputfile = GetOutputFile(".avi");
                    lastInput = GetOutputFile("_vid.avi");
                    lastInput = Form1.PathList["tempdir"] + "\\" + Path.GetFileName(lastInput);
                }

                string encoder = "huffyuv";
                // When the sound was mixed, the video is written to a temporary file without sound
                // and muxed with the mixed wav afterwards; otherwise it goes straight to the final
                // output.
                cmd = inputs + string.Format("\"{0}\" -vcodec {1} -an -map [outv] -y \"{2}\"", filter, encoder, File.Exists(lastclipprocessed)?lastInput:outputfile);
            }
            else {
                // For example, a and b give "concat:a|b". The concat protocol joins the files'
                // bytes in list order, and -c copy writes them without re-encoding.
                foreach (string v in lbFiles.Items) {
                    if (cmd == string.Empty)
                        cmd = string.Format("{0} {1} -i \"concat:{2}", Form1.GetCallType(), Form1.ffmpeg, v);
                    else
                        cmd += string.Format("|{0}", v);
                }
                // An empty list, with or without crossfade, leaves cmd empty, so no process is
                // started.
                if (cmd != string.Empty) {
                    outputfile = GetOutputFile(string.Empty);
                    cmd += string.Format("\" -c copy \"{0}\"", outputfile);
                }
            }
            if (cmd != string.Empty)
                Form1.ExecuteProcess(Form1.cmdapp, cmd, true);

            // lastclipprocessed names an existing file only after the sound was mixed. So muxing
            // happens only in that case, and it needs the temporary video to exist.
            bool muxAudio = chkFade.Checked && File.Exists(lastclipprocessed);
            if (File.Exists(muxAudio ? lastInput : outputfile)) {
                if (muxAudio) {
                    // Stream 0:0 of the silent video and stream 1:0 of the mixed wav are copied
                    // into the final output.
                    Form1.RunFFmpeg(string.Format("-i \"{0}\" -i \"{1}\" -c copy -map 0:0 -map 1:0 -y", lastInput, lastclipprocessed), outputfile, true);
                }
                // Puts the output path into the main form's "tbInfile" box, closes this form and
                // asks the main form to load the file. Any failure is only written to the console.
                try {
                    var MyForm = Application.OpenForms[0] as Form1;
                    var tbFile = MyForm.Controls.Find("tbInfile", true).First() as TextBox;
                    tbFile.Text = outputfile;
                    Close();
                    MyForm.SetFile(null, null);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        /// <summary>
        /// Builds an audio filter from the options. Example: a middle clip with duration 7 and
        /// offset 9 gives
        /// "[0:a]afade=in:st=0:d=1,afade=out:st=7:d=1[a];aevalsrc=0:d=9:c=2c[s];[s][a]concat=n=2:v=0:a=1".
        /// That is nine seconds of stereo silence followed by the faded clip, written as 16-bit
        /// PCM.
        /// </summary>
        string FadeSilence(string fname, float duration, bool fadein, bool fadeout, float silence) {
            string outclip;
            var args = string.Format("-i \"{0}\" -filter_complex \"[0:a]{1}{2}{3}\" -acodec pcm_s16le",
                    fname,
                    fadein?"afade=in:st=0:d=1": "",
                    fadeout?string.Format("{0}afade=out:st={1}:d=1", (fadein)?",":"", Form1.FloatToInt(duration)):"",
                    silence > 0 ? string.Format("[a];aevalsrc=0:d={0}:c=2c[s];[s][a]concat=n=2:v=0:a=1",Form1.FloatToInt(silence)) : ""
                );

            // The output name comes from the input file name and the offset, so a clip that comes
            // twice, or two inputs with the same name in different folders, write their own files.
            outclip = Form1.PathList["tempdir"] + "\\" + Path.GetFileNameWithoutExtension(fname) + string.Format("f{0}.wav", Form1.FloatToInt(silence));
            Form1.RunFFmpeg(args, outclip, false);
            return outclip;
        }
        void MixSoundClips(ref List<string> tmpFiles, string outfilename) {
            List<string> tmpClips = new List<string>();
            string wavfile = Form1.PathList["tempdir"] + "\\" + Path.GetFileNameWithoutExtension(outfilename);
            string cmd;
            string lastmix = string.Empty;
            for (int i = 0; i < tmpFiles.Count; i++) {
                tmpClips.Add(NormalizeClip(tmpFiles[i], ""));
                if (i != 0) {
                    lastmix = wavfile + string.Format("m{0}.wav", i);
                    cmd = string.Format("-i \"{0}\" -i \"{1}\" -filter_complex \"[0:0][1:0]amix=inputs=2:duration=longest[aout]\" -map \"[aout]\" -ac 2 -acodec pcm_s16le", tmpFiles[i - 1], tmpFiles[i]);
                    Form1.RunFFmpeg(cmd, lastmix, false);
                }
            }
            tmpClips.Add(NormalizeClip(lastmix, outfilename));
        }

        /// <summary>
        /// Takes the volume value from GetMeanMaxVolume and applies it as a dB gain, writing to
        /// optionalOutput or to "&lt;name&gt;n.wav" in the temp folder. When the value is zero and
        /// an output name is given, the input is moved to that name instead. If the move fails, or
        /// no name is given, the input path is returned unchanged.
        /// </summary>
        string NormalizeClip(string input, string optionalOutput) {
            string outpath = (optionalOutput.Length > 0) ? optionalOutput : Form1.PathList["tempdir"] + "\\" + Path.GetFileNameWithoutExtension(input) + "n.wav";
            KeyValuePair<float, float> meanMaxVol = Form1.GetMeanMaxVolume(input, 0, 0f);
            if (Math.Abs(meanMaxVol.Value) > 0) {
                var cmd = string.Format("-i \"{0}\" -af \"volume={1}dB\" -acodec pcm_s16le", input, meanMaxVol.Value);
                Form1.RunFFmpeg(cmd, outpath, true);
                return outpath;
            } else if (optionalOutput.Length > 0) {
                try {
                    File.Move(input, optionalOutput); // just renaming if no audio or file doesn't need amplifing
                    return optionalOutput;
                }
                catch (Exception) { }
            }
            return input;
        }
        /// <summary>
        /// Joins the first stream of each input one after another. For two clips the filter is
        /// "[0:0][1:0]concat=n=2:v=0:a=1[out]", mapped to the output.
        /// </summary>
        void CombineClips(List<string> tmpClips, string outfilename) {
            string cmd = string.Empty;
            foreach (string s in tmpClips) {
                cmd += string.Format(" -i \"{0}\" ", s);
            }

            cmd += " -filter_complex \"";
            for (int i = 0; i < tmpClips.Count; i++) {
                cmd += string.Format("[{0}:0]", i);
            }
            cmd += string.Format("concat=n={0}:v=0:a=1[out]\" -map [out]", tmpClips.Count);

            Form1.RunFFmpeg(cmd, outfilename, false);
        }

        void CreateTrimmedClip(string i0, int start, int end, string fname) {
            string args = string.Empty;
            Form1.RunFFmpeg(args, fname, false);
        }
        void CreateTrimmedCombinedClip(string i0, string i1, int i0Dur, string outfilename) {

            var cmd = string.Format("-i \"{0}\" -i \"{1}\" -filter_complex \"[0:a]atrim=start_sample=48000[a0]; [1:a]atrim=end_sample=48000[a1]; [a0][a1]amix=inputs=2\" ", 
                i0, i1, i0Dur-1,i0Dur);

            Form1.RunFFmpeg(cmd, outfilename, false);
        }
        private void btnJoin_Click2(object sender, EventArgs e) {
            string cmd = string.Empty;
            string outputfile = string.Empty;
            List<string> inputs = new List<string>();
            string inputarray = string.Empty;
            int wid = 1280, hgt = 720;
            if (chkFade.Checked) {
                float fadesize = 11;
                float fps = 60;
                int fnOffset = 0;
                int frame_end = 0;

                string filter = string.Empty;
                int lastIdx = (lbFiles.Items.Count - 1);
                string afilter = string.Empty;
                do {
                    int duration = Form1.FloatToInt(fadesize) - 1;
                    if (chkAudio.Checked) {
                        if (fnOffset != 0) {
                            if (afilter != string.Empty)
                                afilter += ",";
                            afilter += "afade=in:st=0:d=1";
                        }
                        if (fnOffset != (lbFiles.Items.Count - 1)) {
                            if (afilter != string.Empty)
                                afilter += ",";
                            afilter += string.Format("afade=out:st={0}:d=1", duration);
                        }
                        inputs.Add(string.Format("[{0}:a]{1}[a{2}]", fnOffset, afilter, fnOffset + 1));

                        if (fnOffset != 0) {
                            inputs.Add(string.Format("[{0}][a{1}]concat=n=2:v=0:a=1{2}", (fnOffset==1)?"a1":"s", fnOffset + 1, 
                                (fnOffset==lastIdx)?string.Empty:"[s]"));
                        }
                    }
                    frame_end += duration;
                    fnOffset++;
                } while (fnOffset < lbFiles.Items.Count);

                filter += string.Format("[{0}:v]scale={1}x{2},trim=duration={3},fps={4}[over0]; ", fnOffset, wid, hgt, frame_end, fps.ToString("00.00"));
                if (chkAudio.Checked) {
                    filter += string.Join("; ", inputs.ToArray()) + ";";
                    foreach (string z in inputs)
                        Console.WriteLine(z+ ";");
                }
                for (int i = 0; i <= lbFiles.Items.Count - 1; i++) {
                    filter += string.Format("[over{0}][v{0}]overlay{1} ", i, (i == lbFiles.Items.Count - 1) ? "=format=yuv420[outv]" : (string.Format("[over{0}];", i + 1)));
                }

                try {
                    var frm = Application.OpenForms[0] as Form1;
                    outputfile = frm.GetCutOutPutName(".avi");
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                    outputfile = GetOutputFile(".avi");
                }
                cmd = inputarray + string.Format("\"{0}\" -vcodec {1} -acodec pcm_s16le -map [outv] -y \"{2}\"", filter, "huffyuv", outputfile);
            } else {
                foreach (string v in lbFiles.Items) {
                    if (cmd == string.Empty)
                        cmd = Form1.GetCallType() + " " + Form1.ffmpeg + " -i \"concat:" + v;
                    else
                        cmd += "|" + v;
                }
                if (cmd != string.Empty) {
                    outputfile = GetOutputFile(string.Empty);
                    cmd += "\" -c copy \"" + outputfile + "\"";
                }
            }
            if (cmd != string.Empty)
                Form1.ExecuteProcess(Form1.cmdapp, cmd, true);

            if (File.Exists(outputfile)) {
                try {
                    var MyForm = Application.OpenForms[0] as Form1;
                    var tbFile = MyForm.Controls.Find("tbInfile", true).First() as TextBox;

                    tbFile.Text = outputfile;

                    this.Close();
                    MyForm.SetFile(null, null);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        /// <summary>
        /// With no "out" path set, the name is built in the first file's folder by joining all base
        /// names. For example, a.mp4 and b.mp4 give "&lt;dir&gt;\ab.mp4" when extension is empty,
        /// or "&lt;dir&gt;\ab.avi" for ".avi". When "out" is set, its extension is replaced by the
        /// first file's, whatever extension is passed. The list must not be empty.
        /// </summary>
        private string GetOutputFile(string extension) {
            var ext = Path.GetExtension(lbFiles.Items[0] as string);
            string output = Form1.PathList["out"];
            if (output == string.Empty) {
                string dir = Path.GetDirectoryName(lbFiles.Items[0] as string) + "\\";
                foreach (string v in lbFiles.Items)
                    dir +=  Path.GetFileNameWithoutExtension(v);
                output = dir + ((extension == string.Empty)? ext : extension);
            }
            else
                output = Path.ChangeExtension(output, ext);
            return output;
        }

        private void hdlDrop(object sender, DragEventArgs e) {
            // Adding the dropped files is queued on the current dispatcher rather than done inside
            // the drop event.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => {
                this.AddFiles((string[])e.Data.GetData(DataFormats.FileDrop));
            }), new object[0]);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both check boxes start checked, so by default Join crossfades and mixes the sound. The
        /// list allows selecting more than one item.
        /// </summary>
        private void InitializeComponent() {
            this.lbFiles = new System.Windows.Forms.ListBox();
            this.btnHome = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.chkFade = new System.Windows.Forms.CheckBox();
            this.btnJoin = new System.Windows.Forms.Button();
            this.btnInput = new System.Windows.Forms.Button();
            this.chkAudio = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbFiles
            // 
            this.lbFiles.FormattingEnabled = true;
            this.lbFiles.Location = new System.Drawing.Point(0, 0);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbFiles.Size = new System.Drawing.Size(213, 264);
            this.lbFiles.TabIndex = 1;
            // 
            // btnHome
            // 
            this.btnHome.Location = new System.Drawing.Point(219, 32);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(53, 23);
            this.btnHome.TabIndex = 7;
            this.btnHome.Text = "Top";
            this.btnHome.UseVisualStyleBackColor = true;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(219, 61);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(53, 23);
            this.btnUp.TabIndex = 5;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(219, 90);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(53, 23);
            this.btnDown.TabIndex = 6;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(219, 119);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(53, 23);
            this.btnEnd.TabIndex = 8;
            this.btnEnd.Text = "Bottom";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // chkFade
            // 
            this.chkFade.AutoSize = true;
            this.chkFade.Checked = true;
            this.chkFade.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFade.Location = new System.Drawing.Point(219, 148);
            this.chkFade.Name = "chkFade";
            this.chkFade.Size = new System.Drawing.Size(73, 17);
            this.chkFade.TabIndex = 9;
            this.chkFade.Text = "Crossfade";
            this.chkFade.UseVisualStyleBackColor = true;
            // 
            // btnJoin
            // 
            this.btnJoin.Location = new System.Drawing.Point(219, 171);
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new System.Drawing.Size(53, 23);
            this.btnJoin.TabIndex = 10;
            this.btnJoin.Text = "Join";
            this.btnJoin.UseVisualStyleBackColor = true;
            this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
            // 
            // btnInput
            // 
            this.btnInput.Location = new System.Drawing.Point(219, 3);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(53, 23);
            this.btnInput.TabIndex = 11;
            this.btnInput.Text = "...";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // chkAudio
            // 
            this.chkAudio.AutoSize = true;
            this.chkAudio.Checked = true;
            this.chkAudio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAudio.Location = new System.Drawing.Point(219, 200);
            this.chkAudio.Name = "chkAudio";
            this.chkAudio.Size = new System.Drawing.Size(53, 17);
            this.chkAudio.TabIndex = 12;
            this.chkAudio.Text = "Audio";
            this.chkAudio.UseVisualStyleBackColor = true;
            // 
            // CombineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 262);
            this.Controls.Add(this.chkAudio);
            this.Controls.Add(this.btnInput);
            this.Controls.Add(this.btnJoin);
            this.Controls.Add(this.chkFade);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.lbFiles);
            this.Name = "CombineForm";
            this.Text = "Combine Clips";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
