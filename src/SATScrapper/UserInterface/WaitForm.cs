namespace SATScrapper.UserInterface
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    ///     A modeless window with a title and a progress bar, shown while a long step runs on the UI
    ///     thread.
    /// </summary>
    public class WaitForm : Form
    {
        public Label lblTitle;
        private ProgressBar progressBar;

        public WaitForm()
        {
            lblTitle = new Label { Left = 12, Top = 12, Width = 376, Height = 30 };
            progressBar = new ProgressBar { Left = 12, Top = 48, Width = 376, Height = 20, Step = 1 };
            Controls.Add(lblTitle);
            Controls.Add(progressBar);
            ClientSize = new Size(400, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Por favor espere";
        }

        public void ShowProgress(int max)
        {
            progressBar.Maximum = max;
            progressBar.Value = 0;
            Show();
        }

        public void Step()
        {
            progressBar.PerformStep();
            Application.DoEvents();
        }
    }
}
