/*
 * Encrypts or decrypts one chosen file into another with a password-derived key, running the work
 * on a background delegate call while the form shows progress. Main first applies command-line
 * arguments to preset the operation, source, destination, key, auto-start and auto-close, then
 * runs the form. Picking a source guesses the operation from a ".rdoll" suffix and then a
 * destination path. The go button validates inputs, opens both streams, queues them in dq and
 * writes or reads a salt header. crypto_Result then disposes the streams, clears crypto and
 * re-enables the controls, while progress events set the destination picture's image key on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CryptoBo;
using System.IO;
using System.Security.Cryptography;

namespace RainDoll
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set by performCrypto and cleared only in crypto_Result; while it is non-null,
        /// performCrypto refuses to start another job.
        /// </summary>
        CryptoOperation crypto;
        string password;//Encryption key
        /// <summary>
        /// Caps the salt length read from a file header, so a corrupt length cannot allocate a huge
        /// array.
        /// </summary>
        public const int MaxSaltLength = 131072;//128KB Max
        /// <summary>
        /// Holds the open source and destination streams until the job ends or a start-up error
        /// occurs.
        /// </summary>
        DisposeQueue dq;//Queue of generic disposers
        long lastRead, lastBytes;
        double millionthseconds;
        /// <summary>
        /// Set by the "/start" argument; the Shown handler then clicks the go button.
        /// </summary>
        bool start;
        /// <summary>
        /// Set by the "/q" argument; crypto_Result closes the form once the job ends.
        /// </summary>
        bool quit;

        string Password //Key button image follows whether a key is set
        {
            get { return password; }
            set
            {
                password = value;
                // Index 1 ("keysq") shows that no key is set, and index 0 ("keys") shows that one
                // is.
                keyButton.ImageIndex = (password == null) ? 1 : 0;
            }
        }

        /// <summary>
        /// Reset to 0 before each job and increased only on the UI thread by crypto_BytesWritten.
        /// </summary>
        long TotalBytesWritten { get; set; }

        private double calculateSpeed(long now)
        {
            var bytesRead = TotalBytesWritten - lastBytes;
            lastBytes = TotalBytesWritten;
            millionthseconds = (now - lastRead) * 10;
            lastRead = now;
            return bytesRead / millionthseconds;
        }

        private enum Operations { Encrypt, Decrypt }

        Operations operation;

        Operations Operation
        {
            get { return operation; }
            set
            {
                operation = value;
                goButton.Text = value.ToString();
                // goButton shows the enum name, "Encrypt" or "Decrypt", and the source picture
                // shows "Unlocked" for Encrypt and "Locked" for Decrypt.
                srcPictureButton.ImageKey = (this.Operation == Operations.Encrypt) ? "Unlocked" : "Locked";
            }
        }

        FileInfo sourceFile;
        
        /// <summary>
        /// the currently selected source file
        /// </summary>
        internal FileInfo SourceFile
        {
            get { return sourceFile; }
            set
            {
                sourceFile = value;
                // A null source hides the picture and clears the label, so the panel looks empty
                // again.
                if (SourceFile != null)
                {
                    srcPictureButton.Visible = true;
                    srcFileLabel.Text = SourceFile.Name;
                }
                else
                {
                    srcPictureButton.Visible = false;
                    srcFileLabel.Text = "";
                }
            }
        }


        FileInfo destinationFile;

        /// <summary>
        /// The currently selected destination file
        /// </summary>
        internal FileInfo DestinationFile
        {
            get { return destinationFile; }
            set
            {
                destinationFile = value;
                if (DestinationFile != null)
                {
                    // Each newly set destination restarts the progress picture at the "0" image.
                    destPictureButton.ImageKey = "0";
                    destPictureButton.Visible = true;
                    destFileLabel.Text = DestinationFile.Name;
                }
                else
                {
                    destPictureButton.Visible = false;
                    destFileLabel.Text = "";
                }
            }
        }

        public MainForm()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.RainDoll;
            dq = new DisposeQueue();
            // Handled on Shown rather than in the constructor, so an auto-started job begins once
            // the form is visible.
            this.Shown += (s, e) =>
                {
                    if (start)
                        goButton.PerformClick();
                };
        }

        private void getSourceFile()
        {
                using (var fileChooser = new OpenFileDialog())
                {
                    fileChooser.Filter = "RainDoll Encrypted Files (*.rdoll)|*.rdoll|All files (*.*)|*.*";
                    // Filter indices are 1-based, so 2 preselects "All files".
                    fileChooser.FilterIndex = 2;
                    fileChooser.CheckFileExists = true;
                    if (fileChooser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SourceFile = new FileInfo(fileChooser.FileName);
                        guessOp();
                    }
                }
        }

        private void guessOp()
        {
            // The suffix check is case-sensitive: "a.txt.rdoll" selects Decrypt, but "a.txt.RDOLL"
            // selects Encrypt. Callers set SourceFile before calling this.
            this.Operation = SourceFile.Name.EndsWith(".rdoll") ? Operations.Decrypt : Operations.Encrypt;
        }

        private void getDestFile()
        {
                using (var fileChooser = new SaveFileDialog())
                {
                    fileChooser.SupportMultiDottedExtensions = true;
                    // validateInputs asks separately before an existing destination is
                    // overwritten.
                    fileChooser.OverwritePrompt = false;
                    if (SourceFile != null)
                    {
                        fileChooser.InitialDirectory = SourceFile.DirectoryName;
                        // Only the last extension is removed, so "a.txt.b.txt" becomes "a.txt.b".
                        fileChooser.FileName = Path.GetFileNameWithoutExtension(SourceFile.Name);
                    }
                    // Example: for source "report.txt", the default name is "report" and the first
                    // filter is "*.txt.rdoll". With multi-dotted extensions on, ".txt.rdoll"
                    // counts as one extension.
                    if (this.Operation == Operations.Encrypt)
                    {
                        // With no source chosen yet, the first filter has an empty extension.
                        fileChooser.Filter = string.Format("RainDoll encrypted \"{0}\" file (*{0}.rdoll)|*{0}.rdoll",
                            SourceFile == null ? "" : SourceFile.Extension)
                            + "|RainDoll encrypted file (*.rdoll)|*.rdoll|All files (*.*)|*.*";
                        fileChooser.AddExtension = true;
                    }
                    else
                    {
                        // Example: "report.txt.rdoll" is cut to "report.txt", giving ext ".txt"
                        // and the filter "*.txt".
                        string name = SourceFile == null ? "" : SourceFile.Name;
                        if (name.EndsWith(".rdoll"))
                            name = name.Substring
                                (0, name.Length - ".rdoll".Length);
                        // Uses the extension of the name without ".rdoll", empty when it has no dot.
                        string ext = Path.GetExtension(name);
                        fileChooser.Filter = string.Format("Decrypted \"{0}\" file (*{0})|*{0}",
                            ext) + "|All files (*.*)|*.*";
                        fileChooser.AddExtension = true;
                    }
                    if (fileChooser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        DestinationFile = new FileInfo(fileChooser.FileName);
                    }
                }
        }

        private void srcPictureButton_Click(object sender, EventArgs e)
        {
            // Flipping the operation recomputes the destination, which replaces one the user chose
            // by hand.
            Operation = this.Operation == Operations.Encrypt ? Operations.Decrypt : Operations.Encrypt;
            guessDest();
        }

        private void keybutton_Click(object sender, EventArgs e)
        {
            // The key button toggles: with no key it prompts, and with a key set it clears it.
            if (Password == null)
                getKey();
            else
                Password = null;
        }

        private void getKey()
        {
                using (var prompt = new PasswordPrompt())
                {
                    prompt.ShowDialog();
                    // Password changes only when the prompt closes with OK, so cancelling leaves
                    // the previous value.
                    if (prompt.DialogResult == System.Windows.Forms.DialogResult.OK)
                        this.Password = prompt.Password;
                }
        }

        /// <summary>
        /// Example: Encrypt "a.txt" gives "a.txt.rdoll" in the same folder, and Decrypt
        /// "a.txt.rdoll" gives "a.txt". Decrypting a name without the suffix gives the source's own
        /// path. With no source, the destination is cleared.
        /// </summary>
        private void guessDest()
        {
            if (SourceFile == null)
            {
                destFileLabel.Text = "";
                destPictureButton.Visible = false;
                DestinationFile = null;
                return;
            }
            DestinationFile = new FileInfo(Path.Combine(SourceFile.DirectoryName,
                (this.Operation == Operations.Encrypt) ? SourceFile.Name + ".rdoll"
                : (SourceFile.Name.EndsWith(".rdoll") ? SourceFile.Name.Substring
                (0, SourceFile.Name.Length - ".rdoll".Length) : SourceFile.Name)));
            destPictureButton.ImageKey = "0";
            destPictureButton.Visible = true;
            destFileLabel.Text = DestinationFile == null ? "" : DestinationFile.Name;
        }

        private void srcButton_Click(object sender, EventArgs e)
        {
            getSourceFile();
            // Runs even if the dialog was cancelled, so a kept source gets its destination
            // recomputed.
            guessDest();
        }

        private void destButton_Click(object sender, EventArgs e)
        {
            getDestFile();
        }

        private void goButton_Click(object sender, EventArgs e)
        {
            // Validation can open the file and key dialogs itself and returns false if the user
            // cancels any of them.
            if (validateInputs() == false)
                return;
            // Controls stay disabled until crypto_Result re-enables them, or until a start-up
            // failure below does so.
            enableControls(false);
            try
            {
                performCrypto();
            }
            catch (Exception ex)
            {
                // Header errors thrown by performCrypto land here. They occur before crypto is
                // assigned, so the next attempt is not blocked. All selections are reset and the
                // queued streams are disposed.
                MessageBox.Show("Unable To Continue." + Environment.NewLine + ex.Message, "");
                dq.DisposeAll();
                SourceFile = null;
                DestinationFile = null;
                Password = null;
                enableControls(true);
            }
        }

        /// <summary>
        /// Fills missing inputs in order: source, then destination, then key, prompting for each
        /// one.
        /// </summary>
        private bool validateInputs()
        {
            if (SourceFile == null)
                getSourceFile();
            if (SourceFile == null)
                return false;
            // Repeats until an existing source is chosen. Cancelling the file dialog keeps the old
            // source, so the question comes back.
            while (SourceFile.Exists == false)
            {
                if (MessageBox.Show("Source File does not exist. Choose another?", "",
                                    MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    return false;
                getSourceFile();
            }
            if (DestinationFile == null)
                getDestFile();
            if (DestinationFile == null)
                return false;
            if (DestinationFile.Exists)
                if (MessageBox.Show("Destination Exists. Overwrite?", "",
                                    MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    return false;
            if (Password == null)
                getKey();
            if (Password == null)
                return false;
            return true;
        }

        /// <summary>
        /// Header layout: a 4-byte salt length in BitConverter byte order, then the salt bytes,
        /// then the data handled by the crypto object. Failures opening a file show a message,
        /// re-enable the controls and return without queuing anything.
        /// </summary>
        private void performCrypto()
        {
            if (crypto != null)
            {
                MessageBox.Show("Please wait for previous operation to finish.");
                return;
            }
            DeriveBytes passwordDeriver = null;
            byte[] salt;
            FileStream source, destination;
            #region Initialize files
            try
            {
                source = File.OpenRead(SourceFile.FullName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Cannot continue because of {0}.", ex.GetType().ToString()));
                enableControls(true);
                return;
            }
            try
            {
                destination = new FileStream(DestinationFile.FullName, FileMode.Create, FileAccess.Write);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Cannot continue because of {0}.", ex.GetType().ToString()));
                source.Dispose();
                enableControls(true);
                return;
            }
            #endregion
            // The streams are disposed only after the background job ends, in crypto_Result or in
            // the error handler, which also covers a bad header.
            dq.Enqueue(source);
            dq.Enqueue(destination);
            if (Password == null)
            {
                MessageBox.Show("You forgot to enter a password");
                return;
            }
            if (Operation == Operations.Encrypt)
            {
                // Uses a random 8-byte salt and 1001 iterations. Decryption must use the same
                // count, or it derives a different key.
                passwordDeriver = new Rfc2898DeriveBytes(Password, 8, 1001);
                // A copy of the salt is written to the header, where decryption reads it back.
                salt = (byte[])((Rfc2898DeriveBytes)passwordDeriver).Salt.Clone();
                byte[] len = BitConverter.GetBytes(salt.Length);
                destination.Write(len, 0, 4);
                destination.Write(salt, 0, salt.Length);
                crypto = new RijndaelEncryptor(source, destination, passwordDeriver);
            }
            else
            {
                byte[] saltLength = new byte[4];
                // Read may return fewer bytes than asked; any short read is treated as a bad
                // header.
                if (source.Read(saltLength, 0, 4) != 4)
                {
                    throw new IOException("Could not read header.");
                }
                int length = BitConverter.ToInt32(saltLength, 0);
                // Rejects negative lengths as well as oversized ones before allocating the array.
                if (length < 0 || length > MaxSaltLength)
                {
                    throw new IOException("Invalid header.");
                }
                salt = new byte[length];
                if (source.Read(salt, 0, length) != length)
                {
                    throw new IOException("Error reading header.");
                }
                passwordDeriver = new Rfc2898DeriveBytes(Password, salt, 1001);
                crypto = new RijndaelDecryptor(source, destination, passwordDeriver);
            }
            // Reset before the events are wired, so progress counts only this job's bytes.
            TotalBytesWritten = 0;
            crypto.BytesWritten += crypto_BytesWritten;
            crypto.Completed += crypto_Completed;
            Action<CryptoOperation> c = wrapCrypto;
            // BeginInvoke runs wrapCrypto on a pool thread. The delegate is passed as state so
            // crypto_Result can call EndInvoke on that same instance.
            c.BeginInvoke(crypto, crypto_Result, c);
        }

        /// <summary>
        /// Runs off the UI thread. A failure in Operate shows its exception type and sets the
        /// "ERROR" image. A CryptographicException also clears the key, so the next run prompts
        /// again.
        /// </summary>
        private void wrapCrypto(CryptoOperation crypto)
        {
            try
            {
                crypto.Operate();
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("Cryptographic operation was interrupted by {0}.", e.GetType().ToString()));
                Action a = () =>
                    {
                        destPictureButton.ImageKey = "ERROR";
                        if (e is CryptographicException)
                            Password = null;
                    };
                if (destPictureButton.InvokeRequired)
                    destPictureButton.Invoke(a);
                else
                    a();
            }
        }

        /// <summary>
        /// Called from both the UI thread and the pool thread, so the call is re-posted through
        /// Invoke when needed.
        /// </summary>
        private void enableControls(bool value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(enableControls), value);
                return;
            }
            keyButton.Enabled = goButton.Enabled = destButton.Enabled = srcButton.Enabled = srcPictureButton.Enabled = value;
        }

        /// <summary>
        /// Runs on the pool thread when the job ends. The finally block disposes the streams,
        /// clears crypto so a new job can start, re-enables the controls and closes the form for
        /// "/q".
        /// </summary>
        private void crypto_Result(IAsyncResult result)
        {
            try
            {
                ((Action<CryptoOperation>)result.AsyncState).EndInvoke(result);
            }
            catch (Exception e)
            {
                MessageBox.Show("Operation failed due to " + e.GetType().ToString());
                this.Invoke(new Action(() => destPictureButton.ImageKey = "ERROR"));
            }
            finally
            {
                dq.DisposeAll();
                crypto = null;
                enableControls(true);
                if (quit)
                    this.Invoke(new Action(this.Close));
            }
        }

        /// <summary>
        /// Marshals the "OK" image onto the UI thread when the crypto object reports completion.
        /// </summary>
        void crypto_Completed(object sender, EventArgs e)
        {
            Action a=()=>destPictureButton.ImageKey = "OK";
            if(destPictureButton.InvokeRequired)
                destPictureButton.Invoke(a);
            else a();
        }

        /// <summary>
        /// The running total is kept on the UI thread. The percent is written*100/source length,
        /// rounded down to a multiple of 5 to match the "0" to "100" image keys. Example: 3,700 of
        /// 10,000 bytes gives 37, then 35, then the image "35".
        /// </summary>
        void crypto_BytesWritten(object sender, StreamWriteEventArgs e)
        {
            Action<int> a = p =>
                {
                    TotalBytesWritten += p;
                    int percent = (int)((TotalBytesWritten * 100) / SourceFile.Length);
                    percent = lower5(percent);
                    destPictureButton.ImageKey = percent.ToString();
                };
            if (destPictureButton.InvokeRequired)
                destPictureButton.Invoke(a, e.BytesWritten);
            else
                a(e.BytesWritten);
        }

        /// <summary>
        /// Example: 37 - 37 % 5 = 37 - 2 = 35, and 40 stays 40.
        /// </summary>
        private int lower5(int n)
        {
            return n - n % 5;
        }

        /// <summary>
        /// Arguments are matched case-insensitively, and flags may appear anywhere. The first other
        /// argument is the source, the second the destination and the third the key, and any
        /// further ones are ignored. Example: "/d s.txt.rdoll /start /q" sets Decrypt, clears the
        /// destination because no source exists yet, then sets s.txt.rdoll. It guesses the
        /// destination s.txt, starts on Shown and closes after the job.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var form = new MainForm();
            bool sourceSet = false;
            bool destSet = false;
            bool passSet = false;
            bool opSet = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].ToLower() == "/start")
                    form.start = true;
                else if (args[i].ToLower() == "/e" || args[i].ToLower() == "/encrypt")
                {
                    form.Operation = Operations.Encrypt;
                    opSet = true;
                    if (destSet == false)
                        form.guessDest();
                }
                else if (args[i].ToLower() == "/d" || args[i].ToLower() == "/decrypt")
                {
                    form.Operation = Operations.Decrypt;
                    opSet = true;
                    if (destSet == false)
                        form.guessDest();
                }
                else if (args[i].ToLower() == "/q")
                    form.quit = true;
                else if (sourceSet == false)
                {
                    form.SourceFile = new FileInfo(args[i]);
                    sourceSet = true;
                    if (opSet == false)
                        form.guessOp();
                    if (destSet == false)
                        form.guessDest();
                }
                else if (destSet == false)
                {
                    form.DestinationFile = new FileInfo(args[i]);
                    destSet = true;
                }
                else if (passSet == false)
                {
                    form.Password = args[i];
                    passSet = true;
                }
            }
            Application.Run(form);
        }
    }
}
