using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CryptoBo;
using Xunit;

namespace RainDoll.Tests
{
    /// <summary>
    /// Starts the program in-process, as its command line does, and drives its window.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        MainForm form;
        Thread thread;

        public void Dispose()
        {
            Stop();
            Directory.Delete(folder, true);
        }

        void Stop()
        {
            if (thread.IsAlive)
                form.Invoke(new Action(form.Close));
            thread.Join(10000);
        }

        static void WaitFor(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        static Form OpenForm(Func<Form, bool> match)
        {
            Form found = null;
            WaitFor(() => (found = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(match)) != null
                          && found.IsHandleCreated);
            return found;
        }

        void Start(params string[] args)
        {
            if (thread != null)
                Stop();
            thread = new Thread(() => typeof(MainForm).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { args }));
            thread.IsBackground = true;
            thread.Start();
            form = (MainForm)OpenForm(f => f is MainForm);
        }

        string InFolder(string name)
        {
            return Path.Combine(folder, name);
        }

        T OnForm<T>(string control, Func<Control, T> read)
        {
            return (T)form.Invoke(new Func<T>(() => read(form.Controls.Find(control, true)[0])));
        }

        void Click(string control)
        {
            form.BeginInvoke(new Action(() => ((Button)form.Controls.Find(control, true)[0]).PerformClick()));
        }

        [Fact]
        public void SourceNameGuessesOperationAndDestination_SourceIconSwitchesThem()
        {
            Start(InFolder("notes.txt"));
            Assert.Equal("Encrypt", OnForm("goButton", c => c.Text));
            Assert.Equal("notes.txt.rdoll", OnForm("destFileLabel", c => c.Text));
            Click("srcPictureButton");
            Assert.Equal("Decrypt", OnForm("goButton", c => c.Text));
            Assert.Equal("notes.txt", OnForm("destFileLabel", c => c.Text));
            Start("/e", InFolder("notes.rdoll"));
            Assert.Equal("Encrypt", OnForm("goButton", c => c.Text));
        }

        [Fact]
        public void PromptedKeyEncrypts_WrongKeyShowsErrorAndClearsKey()
        {
            var plain = new byte[30000];
            new Random(2).NextBytes(plain);
            File.WriteAllBytes(InFolder("plain.bin"), plain);
            Start(InFolder("plain.bin"), InFolder("plain.bin.rdoll"));
            Click("goButton");
            var prompt = OpenForm(f => f is PasswordPrompt);
            prompt.Invoke(new Action(() =>
            {
                prompt.Controls.OfType<TextBox>().Single().Text = "right";
                ((Button)prompt.AcceptButton).PerformClick();
            }));
            WaitFor(() => OnForm("destPictureButton", c => ((Button)c).ImageKey) == "OK");
            Assert.Equal(0, OnForm("keyButton", c => ((Button)c).ImageIndex));
            Click("keyButton");
            Assert.Equal(1, OnForm("keyButton", c => ((Button)c).ImageIndex));

            Start("/start", InFolder("plain.bin.rdoll"), InFolder("wrong.bin"), "wrong");
            var error = OpenForm(f => !(f is MainForm));
            error.Invoke(new Action(error.Close));
            WaitFor(() => OnForm("destPictureButton", c => ((Button)c).ImageKey) == "ERROR");
            Assert.Equal(1, OnForm("keyButton", c => ((Button)c).ImageIndex));

            Start("/start", InFolder("plain.bin.rdoll"), InFolder("out.bin"), "right");
            WaitFor(() => OnForm("destPictureButton", c => ((Button)c).ImageKey) == "OK");
            Assert.Equal(plain, File.ReadAllBytes(InFolder("out.bin")));
        }

        [Fact]
        public void ProgressIconRoundsDownToFivePercent()
        {
            File.WriteAllBytes(InFolder("hundred.bin"), new byte[100]);
            Start(InFolder("hundred.bin"));
            var bytesWritten = typeof(MainForm).GetMethod("crypto_BytesWritten", BindingFlags.Instance | BindingFlags.NonPublic);
            form.Invoke(new Action(() => bytesWritten.Invoke(form, new object[] { null, new StreamWriteEventArgs(37) })));
            Assert.Equal("35", OnForm("destPictureButton", c => ((Button)c).ImageKey));
            form.Invoke(new Action(() => bytesWritten.Invoke(form, new object[] { null, new StreamWriteEventArgs(63) })));
            Assert.Equal("100", OnForm("destPictureButton", c => ((Button)c).ImageKey));
        }
    }
}
