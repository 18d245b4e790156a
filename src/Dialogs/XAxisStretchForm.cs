/*
 * Collects a peak position target and a stretch value and turns them into the multiplicative
 * factor 1 + stretch / peak. It also exposes two interpolation flags. The spacing check box can
 * only be changed while interpolation is ticked. OK closes the dialog only when the peak is
 * nonzero and the factor is positive.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zennofen.SpectrumViewer.Dialogs
{
    public class XAxisStretchForm : Form
    {
        private IContainer components;
        private Button cancelButton;
        private NumericUpDown peakNumericUpDown;
        private NumericUpDown stretchNumericUpDown;
        private Button okButton;
        private Label label2;
        private Label label1;
        private CheckBox interpolateBox;
        private CheckBox spacingBox;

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
            this.cancelButton = new Button();
            this.peakNumericUpDown = new NumericUpDown();
            this.stretchNumericUpDown = new NumericUpDown();
            this.okButton = new Button();
            this.label2 = new Label();
            this.label1 = new Label();
            this.interpolateBox = new CheckBox();
            this.spacingBox = new CheckBox();
            this.peakNumericUpDown.BeginInit();
            this.stretchNumericUpDown.BeginInit();
            base.SuspendLayout();


            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(168, 154);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 20;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;


            // 
            // peakNumericUpDown
            // 
            this.peakNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.peakNumericUpDown.DecimalPlaces = 2;
            this.peakNumericUpDown.Location = new System.Drawing.Point(151, 13);
            this.peakNumericUpDown.Maximum = 10000;
            this.peakNumericUpDown.Name = "peakNumericUpDown";
            this.peakNumericUpDown.Size = new System.Drawing.Size(91, 20);
            this.peakNumericUpDown.TabIndex = 4;


            // 
            // stretchNumericUpDown
            // 
            this.stretchNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.stretchNumericUpDown.DecimalPlaces = 2;
            this.stretchNumericUpDown.Location = new System.Drawing.Point(151, 38);
            this.stretchNumericUpDown.Maximum = 10000;
            this.stretchNumericUpDown.Minimum = -10000;
            this.stretchNumericUpDown.Name = "stretchNumericUpDown";
            this.stretchNumericUpDown.Size = new System.Drawing.Size(91, 20);
            this.stretchNumericUpDown.TabIndex = 5;


            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new System.Drawing.Point(86, 154);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 19;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OnOk);


            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Stretch Value";


            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Peak Position Target";


            // 
            // interpolateBox
            // 
            this.interpolateBox.AutoSize = true;
            this.interpolateBox.Location = new System.Drawing.Point(15, 75);
            this.interpolateBox.Name = "interpolateBox";
            this.interpolateBox.Size = new System.Drawing.Size(141, 17);
            this.interpolateBox.TabIndex = 21;
            this.interpolateBox.Text = "Interpolate new y-values";
            this.interpolateBox.UseVisualStyleBackColor = true;
            this.interpolateBox.CheckedChanged += new EventHandler(this.OnInterpolateChanged);


            // 
            // spacingBox
            // 
            this.spacingBox.AutoSize = true;
            this.spacingBox.Enabled = false;
            this.spacingBox.Location = new System.Drawing.Point(15, 99);
            this.spacingBox.Name = "spacingBox";
            this.spacingBox.Size = new System.Drawing.Size(150, 17);
            this.spacingBox.TabIndex = 22;
            this.spacingBox.Text = "Maintain original x-spacing";
            this.spacingBox.UseVisualStyleBackColor = true;


            // 
            // XAxisStretchForm
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(254, 189);
            base.Controls.Add(this.spacingBox);
            base.Controls.Add(this.interpolateBox);
            base.Controls.Add(this.stretchNumericUpDown);
            base.Controls.Add(this.peakNumericUpDown);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "XAxisStretchForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "X Axis Stretch";
            this.peakNumericUpDown.EndInit();
            this.stretchNumericUpDown.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public XAxisStretchForm()
        {
            this.InitializeComponent();
        }

        public double Factor
        {
            get {
                // Example: peak 100 and stretch 20 give 1.2, while stretch -100 gives 0, which
                // OnOk rejects. A peak of 0 returns 0 instead of dividing.
                if (this.peakNumericUpDown.Value != 0)
                    return 1 + (double)this.stretchNumericUpDown.Value / (double)this.peakNumericUpDown.Value;
                return 0d;
            }
        }

        public bool InterpolateYValues
        {
            get { return interpolateBox.Checked; }
        }

        public bool MaintainXValues
        {
            // Reads Checked even while the box is disabled, so a tick set before interpolation was
            // turned off still reports true.
            get { return spacingBox.Checked; }
        }

        private void OnInterpolateChanged(object sender, EventArgs e)
        {
            // Disabling the box does not clear its tick.
            spacingBox.Enabled = interpolateBox.Checked;
        }

        /// <summary>
        /// A zero peak is rejected, since zero would make Factor 0, and so is a stretch that
        /// would make Factor zero or negative.
        /// </summary>
        private void OnOk(object sender, EventArgs e)
        {
            string error = "";

            // check to ensure that the factor is valid
            if (this.peakNumericUpDown.Value == 0)
            {
                error = "Peak position target must be greater than zero.";
            }
            else if (this.Factor <= 0)
            {
                error = "Stretch value must be greater than minus the peak position target.";
            }

            if (error != "")
            {
                MessageBox.Show(error, "Could not continue", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
