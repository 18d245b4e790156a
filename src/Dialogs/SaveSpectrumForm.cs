/*
 * Shows five answer buttons in a row. Each button's Tag holds its SaveSpectrumDialogResult, and
 * the one click handler copies that answer into Result and closes the form. The handler sets
 * DialogResult to Cancel only for the Cancel answer and to OK otherwise. The caller reads Result
 * after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zennofen.SpectrumViewer.Dialogs
{
    /// <summary>
    /// Asks whether to save a modified spectrum before it is closed. Closing the dialog any other
    /// way than by its buttons answers Cancel.
    /// </summary>
    public class SaveSpectrumForm : Form
    {
        private Label questionLabel;
        private Button yesButton;
        private Button yesToAllButton;
        private Button noButton;
        private Button noToAllButton;
        private Button cancelButton;
        private SaveSpectrumDialogResult result = SaveSpectrumDialogResult.Cancel;

        private void InitializeComponent()
        {
            this.questionLabel = new Label();
            this.yesButton = new Button();
            this.yesToAllButton = new Button();
            this.noButton = new Button();
            this.noToAllButton = new Button();
            this.cancelButton = new Button();
            base.SuspendLayout();


            // 
            // questionLabel
            // 
            this.questionLabel.AutoSize = true;
            this.questionLabel.Location = new Point(12, 15);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.TabIndex = 0;


            // 
            // the answer buttons, from left to right
            // 
            Button[] buttons = { this.yesButton, this.yesToAllButton, this.noButton, this.noToAllButton, this.cancelButton };
            string[] texts = { "Yes", "Yes to All", "No", "No to All", "Cancel" };
            SaveSpectrumDialogResult[] answers = { SaveSpectrumDialogResult.Yes, SaveSpectrumDialogResult.YesToAll,
                SaveSpectrumDialogResult.No, SaveSpectrumDialogResult.NoToAll, SaveSpectrumDialogResult.Cancel };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Location = new Point(12 + i * 81, 45);
                buttons[i].Size = new Size(0x4b, 0x17);
                buttons[i].TabIndex = i + 1;
                buttons[i].Text = texts[i];
                buttons[i].Tag = answers[i];
                buttons[i].UseVisualStyleBackColor = true;
                buttons[i].Click += new EventHandler(this.OnAnswer);
            }


            // 
            // SaveSpectrumForm
            // 
            base.AcceptButton = this.yesButton;
            base.CancelButton = this.cancelButton;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(12 + 5 * 81, 80);
            base.Controls.Add(this.questionLabel);
            base.Controls.AddRange(buttons);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SaveSpectrumForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save Spectrum";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public SaveSpectrumForm(string title)
        {
            this.InitializeComponent();
            this.questionLabel.Text = string.Format("Save changes to {0}?", title);
        }

        public SaveSpectrumDialogResult Result
        {
            get { return result; }
        }

        private void OnAnswer(object sender, EventArgs e)
        {
            this.result = (SaveSpectrumDialogResult)((Button)sender).Tag;
            // Escape clicks the Cancel button through CancelButton, so that key also ends here.
            this.DialogResult = this.result == SaveSpectrumDialogResult.Cancel ? DialogResult.Cancel : DialogResult.OK;
            this.Close();
        }
    }
}
