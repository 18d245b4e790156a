/*
 * Shows a dialog for choosing an x-axis scale factor in one of two ways. The user either
 * calculates it as Reference divided by Sample, or types it in directly. The two radio buttons
 * switch which panel of text boxes is enabled. Each edit to Reference or Sample rewrites the
 * factor box, so in either mode the Factor property reads the same text box. Each box rejects
 * non-numeric text when it loses focus. OK accepts the values only if they pass the range checks;
 * otherwise the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zennofen.SpectrumViewer.Dialogs
{
    public class XAxisScaleForm : Form
    {
        private IContainer components;
        private RadioButton calculateFactorRadioButton;
        private RadioButton enterFactorRadioButton;
        private Label label1;
        private Label label2;
        private Label label3;
        private Panel calculateFactorPanel;
        private Panel enterFactorPanel;
        private Button cancelButton;
        private Button okButton;
        private TextBox referenceTextBox;
        private TextBox sampleTextBox;
        private TextBox factorTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.calculateFactorRadioButton = new RadioButton();
            this.enterFactorRadioButton = new RadioButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.calculateFactorPanel = new Panel();
            this.enterFactorPanel = new Panel();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.referenceTextBox = new TextBox();
            this.sampleTextBox = new TextBox();
            this.factorTextBox = new TextBox();
            this.calculateFactorPanel.SuspendLayout();
            this.enterFactorPanel.SuspendLayout();
            base.SuspendLayout();


            // 
            // calculateFactorRadioButton
            // 
            this.calculateFactorRadioButton.AutoSize = true;
            this.calculateFactorRadioButton.Location = new Point(22, 23);
            this.calculateFactorRadioButton.Name = "calculateFactorRadioButton";
            this.calculateFactorRadioButton.Size = new Size(14, 13);
            this.calculateFactorRadioButton.TabIndex = 0;
            this.calculateFactorRadioButton.TabStop = true;
            this.calculateFactorRadioButton.UseVisualStyleBackColor = true;
            this.calculateFactorRadioButton.CheckedChanged += new EventHandler(this.OnScaleMethodChanged);


            // 
            // enterFactorRadioButton
            // 
            this.enterFactorRadioButton.AutoSize = true;
            this.enterFactorRadioButton.Location = new Point(22, 83);
            this.enterFactorRadioButton.Name = "enterFactorRadioButton";
            this.enterFactorRadioButton.Size = new Size(14, 13);
            this.enterFactorRadioButton.TabIndex = 1;
            this.enterFactorRadioButton.TabStop = true;
            this.enterFactorRadioButton.UseVisualStyleBackColor = true;
            this.enterFactorRadioButton.CheckedChanged += new EventHandler(this.OnScaleMethodChanged);


            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(42, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(57, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Reference";


            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(42, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(42, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sample";


            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(42, 83);
            this.label3.Name = "label3";
            this.label3.Size = new Size(37, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Factor";


            // 
            // calculateFactorPanel
            // 
            this.calculateFactorPanel.Controls.Add(this.sampleTextBox);
            this.calculateFactorPanel.Controls.Add(this.referenceTextBox);
            this.calculateFactorPanel.Location = new Point(105, 19);
            this.calculateFactorPanel.Name = "calculateFactorPanel";
            this.calculateFactorPanel.Size = new Size(164, 51);
            this.calculateFactorPanel.TabIndex = 8;


            // 
            // enterFactorPanel
            // 
            this.enterFactorPanel.Controls.Add(this.factorTextBox);
            this.enterFactorPanel.Enabled = false;
            this.enterFactorPanel.Location = new Point(104, 78);
            this.enterFactorPanel.Name = "enterFactorPanel";
            this.enterFactorPanel.Size = new Size(165, 26);
            this.enterFactorPanel.TabIndex = 9;


            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.Location = new Point(210, 124);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;


            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(129, 124);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OnOK);


            // 
            // referenceTextBox
            // 
            this.referenceTextBox.Location = new Point(3, 1);
            this.referenceTextBox.Name = "referenceTextBox";
            this.referenceTextBox.Size = new Size(158, 20);
            this.referenceTextBox.TabIndex = 0;
            this.referenceTextBox.TextChanged += new EventHandler(this.OnCalculationChanged);
            this.referenceTextBox.Enter += new EventHandler(this.OnTextBoxEnter);
            this.referenceTextBox.Validating += new CancelEventHandler(this.OnValidating);


            // 
            // sampleTextBox
            // 
            this.sampleTextBox.Location = new Point(3, 26);
            this.sampleTextBox.Name = "sampleTextBox";
            this.sampleTextBox.Size = new Size(158, 20);
            this.sampleTextBox.TabIndex = 1;
            this.sampleTextBox.TextChanged += new EventHandler(this.OnCalculationChanged);
            this.sampleTextBox.Enter += new EventHandler(this.OnTextBoxEnter);
            this.sampleTextBox.Validating += new CancelEventHandler(this.OnValidating);


            // 
            // factorTextBox
            // 
            this.factorTextBox.Location = new Point(4, 2);
            this.factorTextBox.Name = "factorTextBox";
            this.factorTextBox.Size = new Size(158, 20);
            this.factorTextBox.TabIndex = 2;
            this.factorTextBox.Enter += new EventHandler(this.OnTextBoxEnter);
            this.factorTextBox.Validating += new CancelEventHandler(this.OnValidating);


            // 
            // XAxisScaleForm
            // 
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(297, 159);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.enterFactorPanel);
            base.Controls.Add(this.calculateFactorPanel);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.enterFactorRadioButton);
            base.Controls.Add(this.calculateFactorRadioButton);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "XAxisScaleForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "X Axis Scale";
            this.calculateFactorPanel.ResumeLayout(false);
            this.calculateFactorPanel.PerformLayout();
            this.enterFactorPanel.ResumeLayout(false);
            this.enterFactorPanel.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public XAxisScaleForm()
        {
            this.InitializeComponent();
        }

        private void OnScaleMethodChanged(object sender, EventArgs e)
        {
            // Both radio buttons call this handler, so only the calculate button's state decides
            // which panel is enabled. Exactly one panel is enabled afterwards, as at startup,
            // where the enter panel starts disabled.
            bool calculateMethod = this.calculateFactorRadioButton.Checked;
            this.calculateFactorPanel.Enabled = calculateMethod;
            this.enterFactorPanel.Enabled = !calculateMethod;
        }

        public double Factor
        {
            // Text that does not parse reads as 0 through GetDouble, which the OK checks reject.
            get { return this.GetDouble(this.factorTextBox.Text); }
        }

        public double Reference
        {
            get { return this.GetDouble(this.referenceTextBox.Text); }
        }

        public double Sample
        {
            get { return this.GetDouble(this.sampleTextBox.Text); }
        }

        private void OnCalculationChanged(object sender, EventArgs e)
        {
            // Runs on every edit to either box, so the factor box always shows the current
            // quotient, e.g. Reference 500 and Sample 250 write "2". A Sample of 0 or unparseable
            // text writes "0" instead of dividing.
            if (this.Sample != 0)
            {
                this.factorTextBox.Text = (this.Reference / this.Sample).ToString();
            }
            else
            {
                this.factorTextBox.Text = "0";
            }
        }

        private void OnOK(object sender, EventArgs e)
        {
            string error = "";

            // check to ensure that the factor is valid
            if (this.calculateFactorRadioButton.Checked)
            {
                if (this.Reference == 0)
                {
                    error = "Reference value must be greater than zero";
                }
                else if (this.Sample == 0)
                {
                    error = "Sample value must be greater than zero";
                }
                else if (this.Factor == 0)
                {
                    error = "Calculated factor must be greater than zero";
                }
                else if ((this.Factor < -10000) || (this.Factor > 10000))
                {
                    error = "Calculated factor must be between +/- 10000";
                }
            }
            else
            {
                // This branch runs whenever the calculate button is unchecked, including when
                // neither button has been chosen yet.
                if (this.Factor == 0)
                {
                    error = "Factor must be greater than zero";
                }
                else if ((this.Factor < -10000) || (this.Factor > 10000))
                {
                    error = "Factor must be between +/- 10000";
                }
            }

            // On any error the dialog stays open and DialogResult is left unchanged; only a clean
            // pass returns OK.
            if (error != "")
            {
                MessageBox.Show(error, "Could not continue", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Empty text counts as "0", so a cleared box does not hold focus. Cancelling keeps focus
        /// in the box until its text parses; the Cancel button does not validate, so it still closes.
        /// </summary>
        private void OnValidating(object sender, CancelEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            string value = textBox.Text;
            if (value == "")
            {
                value = "0";
            }

            double rc;
            if (!double.TryParse(value, out rc))
            {
                MessageBox.Show("Please enter a number", "Invalid input",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        private double GetDouble(string text)
        {
            double rc;
            // A parse failure becomes 0, so callers cannot tell "0" from invalid text and test for
            // zero instead.
            if (!double.TryParse(text, out rc))
            {
                return 0;
            }
            return rc;
        }

        private void OnTextBoxEnter(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Selecting the whole text on entry lets typing replace the old value rather than add
            // to it.
            textBox.SelectAll();
        }
    }
}
