/*
 * Drives the program's main window in-process through its user interface. Start runs the program's
 * Main on a background thread and waits for a new visible main window. Every read, click or dialog
 * action then goes to that window's thread through BeginInvoke, and WaitFor polls until the window
 * reaches an expected state. Starting a second run within one test stops the previous one first,
 * so form and thread always refer to the latest run. Each test gets its own temporary folder,
 * deleted in Dispose once the last window is closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CryptoBo;
using Xunit;

// The windows are driven across threads; other tests running beside them make that flaky under Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RainDoll.Tests
{
    /// <summary>
    /// Starts the program in-process, as its command line does, and drives its window.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// A fresh random folder under the temporary path; xUnit builds a new test object for each
        /// test, so tests never share files.
        /// </summary>
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        MainForm form;
        Thread thread;

        public void Dispose()
        {
            // The switch is process-wide and the key test turns it on; turning it off here keeps
            // later tests from running with it.
            Control.CheckForIllegalCrossThreadCalls = false;
            Stop();
            Directory.Delete(folder, true);
        }

        void Stop()
        {
            // Close must run on the window's own thread; when Main has already returned, as after
            // a /q run, there is nothing to close.
            if (thread.IsAlive)
                form.BeginInvoke(new Action(form.Close));
            // Waits at most ten seconds; a thread still running after that is left behind, being a
            // background thread.
            thread.Join(10000);
        }

        static void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms for up to 30 seconds, failing the test once the deadline has
            // passed.
            var end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Runs on the thread of the given form, failing the test rather than waiting for ever.
        /// </summary>
        static T OnThread<T>(Form owner, Func<T> action)
        {
            var result = owner.BeginInvoke(action);
            Assert.True(result.AsyncWaitHandle.WaitOne(30000), "timed out");
            return (T)owner.EndInvoke(result);
        }

        static Form OpenForm(Func<Form, bool> match)
        {
            Form found = null;
            // OpenForms is copied first because the program's thread may open or close forms
            // meanwhile; only visible forms with a handle are taken, since BeginInvoke needs one.
            WaitFor(() => (found = Application.OpenForms.Cast<Form>().ToList()
                .FirstOrDefault(f => match(f) && f.IsHandleCreated && f.Visible)) != null);
            return found;
        }

        void Start(params string[] args)
        {
            if (thread != null)
                Stop();
            // Main is private and static, so it is reached by reflection; the argument array is
            // wrapped so that Invoke passes it as Main's single string array parameter.
            thread = new Thread(() => typeof(MainForm).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { args }));
            thread.IsBackground = true;
            thread.Start();
            // Skips the previous run's window, which may still be listed if the join in Stop timed
            // out.
            form = (MainForm)OpenForm(f => f is MainForm && f != form);
        }

        string InFolder(string name)
        {
            return Path.Combine(folder, name);
        }

        T OnForm<T>(string control, Func<Control, T> read)
        {
            // Searches nested containers too and takes the first control found with that name.
            return OnThread(form, () => read(form.Controls.Find(control, true)[0]));
        }

        void WaitForJobEnd(string icon)
        {
            // The controls are enabled again once the job has ended.
            WaitFor(() => OnForm("goButton", c => c.Enabled) && OnForm("destPictureButton", c => ((Button)c).ImageKey) == icon);
        }

        void Click(string control)
        {
            // Does not wait for the click, since a click may open a modal dialog that would hold
            // up a waiting call until the dialog closes.
            form.BeginInvoke(new Action(() => ((Button)form.Controls.Find(control, true)[0]).PerformClick()));
        }

        [Fact]
        public void SourceNameGuessesOperationAndDestination_SourceIconSwitchesThem()
        {
            // A plain source name gives Encrypt with .rdoll appended; the source icon flips to
            // Decrypt and drops that ending again.
            Start(InFolder("notes.txt"));
            Assert.Equal("Encrypt", OnForm("goButton", c => c.Text));
            Assert.Equal("notes.txt.rdoll", OnForm("destFileLabel", c => c.Text));
            Click("srcPictureButton");
            Assert.Equal("Decrypt", OnForm("goButton", c => c.Text));
            Assert.Equal("notes.txt", OnForm("destFileLabel", c => c.Text));
            // With /e, even a source ending in .rdoll gives Encrypt.
            Start("/e", InFolder("notes.rdoll"));
            Assert.Equal("Encrypt", OnForm("goButton", c => c.Text));
        }

        [Fact]
        public void DestinationDialogOpensBeforeAnySource()
        {
            Start();
            Click("destButton");
            var dialog = OpenForm(f => f.Text == "Save As");
            OnThread(dialog, () =>
            {
                // The file name box is the one combo box that starts empty.
                dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = InFolder("chosen.bin");
                ((Button)dialog.AcceptButton).PerformClick();
                return true;
            });
            // The label shows only the file name of the chosen path.
            WaitFor(() => OnForm("destFileLabel", c => c.Text) == "chosen.bin");
        }

        [Fact]
        public void PromptedKeyEncrypts_WrongKeyShowsErrorAndClearsKey()
        {
            var plain = new byte[30000];
            new Random(2).NextBytes(plain);
            File.WriteAllBytes(InFolder("plain.bin"), plain);
            // Both paths are given but neither /start nor a key, so the Go click opens the key
            // prompt.
            Start(InFolder("plain.bin"), InFolder("plain.bin.rdoll"));
            Click("goButton");
            var prompt = OpenForm(f => f is PasswordPrompt);
            OnThread(prompt, () =>
            {
                prompt.Controls.OfType<TextBox>().Single().Text = "right";
                ((Button)prompt.AcceptButton).PerformClick();
                return true;
            });
            WaitForJobEnd("OK");
            // Index 0 follows the run with a typed key; a click on the key button turns it to 1,
            // the same index the wrong-key run below ends with.
            Assert.Equal(0, OnForm("keyButton", c => ((Button)c).ImageIndex));
            Click("keyButton");
            Assert.Equal(1, OnForm("keyButton", c => ((Button)c).ImageIndex));

            // Made with a fixed salt, since a wrong key passes the padding check for about one
            // salt in 256.
            File.WriteAllBytes(InFolder("fixed.rdoll"), BitConverter.GetBytes(CryptoOperationTests.salt.Length)
                .Concat(CryptoOperationTests.salt).Concat(CryptoOperationTests.Encrypt(plain, "right")).ToArray());
            // The file written above is the salt length in four bytes, the salt, then ciphertext
            // made with that salt; decrypting it with the wrong key must end in an error window.
            Start("/start", InFolder("fixed.rdoll"), InFolder("wrong.bin"), "wrong");
            // Any window other than the main one is taken as the error message.
            var error = OpenForm(f => !(f is MainForm));
            OnThread(error, () =>
            {
                error.Close();
                return true;
            });
            WaitForJobEnd("ERROR");
            Assert.Equal(1, OnForm("keyButton", c => ((Button)c).ImageIndex));

            // Decrypting the file made by the prompted run with the right key must give back the
            // plain bytes.
            Start("/start", InFolder("plain.bin.rdoll"), InFolder("out.bin"), "right");
            WaitForJobEnd("OK");
            Assert.Equal(plain, File.ReadAllBytes(InFolder("out.bin")));

            // The job's own thread must reach the window only through Invoke.
            Control.CheckForIllegalCrossThreadCalls = true;
            // /q without /start waits for the Go click and then closes the window, so Main returns
            // and the thread ends.
            Start("/q", InFolder("plain.bin.rdoll"), InFolder("quit.bin"), "right");
            Click("goButton");
            Assert.True(thread.Join(30000), "the window did not close");
            Assert.Equal(plain, File.ReadAllBytes(InFolder("quit.bin")));
        }

        [Fact]
        public void ProgressIconRoundsDownToFivePercent()
        {
            // With 100 source bytes, each byte is one percent.
            File.WriteAllBytes(InFolder("hundred.bin"), new byte[100]);
            Start(InFolder("hundred.bin"));
            var bytesWritten = typeof(MainForm).GetMethod("crypto_BytesWritten", BindingFlags.Instance | BindingFlags.NonPublic);
            // Calls the progress handler directly; 37 of 100 bytes is 37 percent, shown as the 35
            // icon.
            OnThread(form, () => bytesWritten.Invoke(form, new object[] { null, new StreamWriteEventArgs(37) }));
            Assert.Equal("35", OnForm("destPictureButton", c => ((Button)c).ImageKey));
            // Counts add up: 37 plus 63 reaches 100 percent, where 63 alone would have shown 60.
            OnThread(form, () => bytesWritten.Invoke(form, new object[] { null, new StreamWriteEventArgs(63) }));
            Assert.Equal("100", OnForm("destPictureButton", c => ((Button)c).ImageKey));
        }
    }
}
