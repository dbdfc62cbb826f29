/*
 * Drives the Combine dialog through its controls and AddFiles, then checks the joined file named
 * by the main window's input path. One Form1 lives in a static field and is shown once, so its
 * text boxes, which copy into the static Form1.PathList on every change, carry over from test to
 * test. Parallel runs are turned off for the assembly because that state is shared. Clips are made
 * and probed by running ffmpeg and ffprobe directly, and lengths and volumes are read through
 * Form1's own report parsers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace webm.Tests
{
    /// <summary>
    /// Each test opens a Combine dialog on the one main window, as its "Combine" button does, and
    /// joins clips that it makes with ffmpeg's lavfi sources in a folder of its own.
    /// </summary>
    public class CombineFormTests : IDisposable
    {
        private static Form1 main;
        private CombineForm dialog;
        /// <summary>
        /// A new GUID for each test instance keeps each test's clips and joins apart; Dispose
        /// deletes the folder with all it holds.
        /// </summary>
        private string dir = Path.Combine(Path.GetTempPath(), "webm-tests", Guid.NewGuid().ToString("N"));

        public CombineFormTests() {
            if (main == null) {
                main = new Form1();
                main.Show();
            }
            // Setting the text fires SetFile, so PathList["out"] is emptied too and a name set by
            // one test never reaches the next.
            Find<TextBox>(main, "tbOutfile").Text = string.Empty;
            dialog = new CombineForm();
            dialog.Show();
            Directory.CreateDirectory(dir);
        }

        public void Dispose() {
            dialog.Dispose();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StraightJoin_AppendsClipsIntoFileNamedAfterThem() {
            string output = Join(false, false, MakeClip("a.ts", 3, "160x120"), MakeClip("b.ts", 4, "160x120"));

            Assert.Equal(Path.Combine(dir, "ab.ts"), output);
            Assert.Equal(Find<TextBox>(main, "tbInfile").Text, Form1.PathList["in"]);
            // Clips of 3 and 4 seconds appended end to end give 7 seconds, checked to within half
            // a second.
            Assert.InRange(Duration(output), 6.5f, 7.5f);
        }

        [Fact]
        public void Crossfade_OverlapsClipsByASecondOnFirstClipsCanvas() {
            Find<CheckBox>(dialog, "chkFade").Checked = true;
            Find<Button>(dialog, "btnJoin").PerformClick();
            // With no files listed the click must leave the dialog open, since the Join below uses
            // this same dialog.
            Assert.False(dialog.IsDisposed);

            string output = Join(true, false, MakeClip("a.ts", 3, "160x120"), MakeClip("b.ts", 4, "320x240"));

            Assert.Equal(Path.Combine(dir, "ab.avi"), output);
            // A single 160x120 video line: the canvas of the first clip, and no audio stream
            // because chkAudio is off.
            Assert.Equal("video,160,120\n", Streams(output));
            // 3 + 4 seconds less a one-second overlap gives 6.
            Assert.InRange(Duration(output), 5.5f, 6.5f);
        }

        [Fact]
        public void CrossfadeWithAudio_TakesEachClipsOwnSound() {
            string a = MakeClip("a.ts", 3, "160x120");
            // The second join is of a clip with itself, whose two faded sounds share a name.
            foreach (string b in new[] { MakeClip("b.ts", 4, "160x120"), a }) {
                string output = Join(true, true, a, b);

                Assert.Equal("video,160,120\naudio\n", Streams(output));
                // The mean gain over the first quarter second of the join must lie within 3 dB of
                // clip a's over the same span.
                float start = Form1.GetMeanMaxVolume(output, 0, 0.25f).Key;
                Assert.InRange(start - Form1.GetMeanMaxVolume(a, 0, 0.25f).Key, -3f, 3f);
                // A fresh dialog for the next join; Dispose acts only on the dialog held last.
                dialog = new CombineForm();
                dialog.Show();
            }
            // Clips without sound give the crossfaded video alone, not the sound of a join before.
            string silent = Join(true, true, MakeClip("c.ts", 3, "160x120", false), MakeClip("d.ts", 4, "160x120", false));
            Assert.Equal("video,160,120\n", Streams(silent));
        }

        [Fact]
        public void OutputFileOfMainWindow_NamesTheJoin() {
            Find<TextBox>(main, "tbOutfile").Text = Path.Combine(dir, "result.webm");
            string[] clips = { MakeClip("a.ts", 3, "160x120"), MakeClip("b.ts", 4, "160x120") };

            // The output's folder and name are kept and its extension replaced: .avi for a
            // crossfade, the clips' .ts for a straight join, as with ab.avi and ab.ts when no
            // output is set.
            Assert.Equal(Path.Combine(dir, "result.avi"), Join(true, false, clips));
            dialog = new CombineForm();
            dialog.Show();
            Assert.Equal(Path.Combine(dir, "result.ts"), Join(false, false, clips));
            // A name without an extension still gets the clips' extension.
            Find<TextBox>(main, "tbOutfile").Text = Path.Combine(dir, "joined");
            dialog = new CombineForm();
            dialog.Show();
            Assert.Equal(Path.Combine(dir, "joined.ts"), Join(false, false, clips));
        }

        [Fact]
        public void MoveButtons_MoveSelectionKeepingItsOrder() {
            ListBox list = Find<ListBox>(dialog, "lbFiles");
            dialog.AddFiles(new[] { "a", "b", "c", "d", "e" });
            list.SetSelected(1, true);
            list.SetSelected(3, true);

            // With b and d selected, Home puts them first in their own order; Up then changes
            // nothing, as b is on top and d follows a selected item.
            Move("btnHome", "b d a c e");
            Move("btnUp", "b d a c e");
            // Down works from the bottom up, so d passes a before b does: b d a c e becomes b a d
            // c e, then a b d c e.
            Move("btnDown", "a b d c e");
            Move("btnEnd", "a c e b d");
            // From a c e b d, b steps over e, then d over the e that just moved down, giving a c b
            // d e.
            Move("btnUp", "a c b d e");
            Assert.Equal("b d", string.Join(" ", list.SelectedItems.Cast<string>()));
        }

        [Fact]
        public void AddFiles_SortsDroppedFilesByPath() {
            // Paths given out of order must come back sorted.
            dialog.AddFiles(new[] { "/v/b.ts", "/v/c.ts", "/v/a.ts" });

            Assert.Equal(new[] { "/v/a.ts", "/v/b.ts", "/v/c.ts" }, Find<ListBox>(dialog, "lbFiles").Items.Cast<string>());
        }

        private void Move(string button, string expected) {
            Find<Button>(dialog, button).PerformClick();
            Assert.Equal(expected, string.Join(" ", Find<ListBox>(dialog, "lbFiles").Items.Cast<string>()));
        }

        /// <summary>
        /// Joins the clips with the dialog's checkboxes set so, and returns the joined file that
        /// the main window now holds, its path as the file system takes it.
        /// </summary>
        private string Join(bool fade, bool audio, params string[] clips) {
            Find<CheckBox>(dialog, "chkFade").Checked = fade;
            Find<CheckBox>(dialog, "chkAudio").Checked = audio;
            dialog.AddFiles(clips);
            Find<Button>(dialog, "btnJoin").PerformClick();
            string output = Path.GetFullPath(Form1.PathList["in"]);
            Assert.True(File.Exists(output));
            return output;
        }

        private string MakeClip(string name, int seconds, string size, bool sound = true) {
            string path = Path.Combine(dir, name);
            // testsrc draws a 25 fps pattern for the given seconds; the sine input adds a 440 Hz
            // tone of equal length, and without it the clip has video only.
            Run("ffmpeg", string.Format("-v error -f lavfi -i testsrc=size={0}:rate=25:duration={1} {2} \"{3}\"", size, seconds, sound ? string.Format("-f lavfi -i sine=frequency=440:duration={0}", seconds) : string.Empty, path));
            return path;
        }

        private static float Duration(string file) {
            int wid = 0, hgt = 0;
            float fps = 0, duration = 0;
            // With durationOnly set only the duration is read; the other values keep their zeros.
            Form1.GetClipInfo(ref wid, ref hgt, ref fps, ref duration, file, true);
            return duration;
        }

        private static string Streams(string file) {
            // As the asserts expect, a video stream prints as video,width,height and an audio
            // stream as audio alone.
            return Run("ffprobe", string.Format("-v error -show_entries stream=codec_type,width,height -of csv=p=0 \"{0}\"", file));
        }

        private static string Run(string app, string args) {
            ProcessStartInfo info = new ProcessStartInfo(app, args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process proc = Process.Start(info)) {
                // All output is read before WaitForExit, so a full pipe can't stall the child
                // while this waits.
                string output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                return output;
            }
        }

        private static T Find<T>(Form form, string name) where T : Control {
            // Searches nested controls too and throws when no control has the name; a control of
            // another type gives null.
            return form.Controls.Find(name, true).First() as T;
        }
    }
}
