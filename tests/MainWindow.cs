using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Zennofen.SpectrumViewer.Data;

namespace Zennofen.SpectrumViewer.Tests
{
    /// <summary>
    /// Tests that each start the program's main window.
    /// </summary>
    [Apartment(ApartmentState.STA)]
    public abstract class WindowTests
    {
        protected MainWindow window;

        [SetUp]
        public void OpenWindow()
        {
            if (File.Exists(TestSettings.SettingsFile))
            {
                File.Delete(TestSettings.SettingsFile);
            }
            window = new MainWindow();
        }

        [TearDown]
        public void CloseWindow()
        {
            window.Dispose();
        }

        /// <summary>
        /// Opens a text file of x and y columns and selects its spectrum.
        /// </summary>
        protected Spectrum OpenSpectrum(string name, double[] x, double[] y)
        {
            window.Open(MainWindow.TextFile(name, x, y));
            window.Select(window.Spectra.Count - 1);
            return window.Spectra.Last();
        }
    }

    /// <summary>
    /// Drives the program's main window as a user does: clicks its buttons and answers its
    /// dialogs. Message boxes are read and closed; other dialogs take the queued answers in turn.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private readonly Dictionary<Form, DateTime> answered = new Dictionary<Form, DateTime>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MainWindow()
        {
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
            timer.Tick += OnTick;
            timer.Start();
        }

        public MainForm Form { get; }

        public List<string> Messages { get; } = new List<string>();

        public List<Spectrum> Spectra => Get<List<Spectrum>>("spectra");

        public MultiSelectTreeView Tree => Get<MultiSelectTreeView>("treeView");

        public T Get<T>(string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Clicks a control of the window by its field name, then checks that every queued answer
        /// was taken.
        /// </summary>
        public void Click(string field)
        {
            Press(Get<Control>(field));
            // A common dialog shows the same form each time it opens.
            answered.Clear();
            Assert.That(answers, Is.Empty, "a dialog that was to be answered did not show");
        }

        public static void Press(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public MainWindow Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
            return this;
        }

        /// <summary>
        /// Types into a dialog's text box, as in the input box, and clicks OK.
        /// </summary>
        public MainWindow Type(string text)
        {
            return Answer(dialog => TypeInto(dialog, text));
        }

        public static void TypeInto(Form dialog, string text)
        {
            ControlsOf(dialog).OfType<TextBox>().First().Text = text;
            ButtonOf(dialog, "OK").PerformClick();
        }

        public MainWindow Choose(string button)
        {
            return Answer(dialog => ButtonOf(dialog, button).PerformClick());
        }

        /// <summary>
        /// Picks files in an open or save dialog.
        /// </summary>
        public MainWindow Files(params string[] paths)
        {
            return Answer(dialog =>
            {
                ControlsOf(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown && box.GetType() == typeof(ComboBox))
                    .Text = string.Join(" ", paths.Select(path => "\"" + path + "\""));
                ControlsOf(dialog).OfType<Button>().First(button => button.Text == "Open" || button.Text == "Save").PerformClick();
            });
        }

        public void Open(params string[] paths)
        {
            Files(paths).Click("openButton");
        }

        /// <summary>
        /// Selects the spectra of the given tree rows, the first one first.
        /// </summary>
        public void Select(params int[] rows)
        {
            Tree.SelectedNode = Tree.Nodes[rows[0]];
            Tree.SelectedNodes = rows.Select(row => Tree.Nodes[row]).ToList();
        }

        public static IEnumerable<Control> ControlsOf(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in ControlsOf(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static Button ButtonOf(Form dialog, string text)
        {
            return ControlsOf(dialog).OfType<Button>().First(button => button.Text == text);
        }

        /// <summary>
        /// Writes a text file of x and y columns.
        /// </summary>
        public static string TextFile(string name, double[] x, double[] y)
        {
            string path = DataPath(name);
            File.WriteAllLines(path, x.Select((value, i) => value.ToString(CultureInfo.InvariantCulture) + "\t" + y[i].ToString(CultureInfo.InvariantCulture)));
            return path;
        }

        private void OnTick(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form != Form && form.Visible && form.Modal);
            if (dialog != null && answered.ContainsKey(dialog) && DateTime.Now - answered[dialog] > TimeSpan.FromSeconds(10))
            {
                // An answer that left its dialog open would keep the test waiting for ever.
                Messages.Add("dialog left open: " + dialog.Text);
                dialog.Close();
            }
            if (dialog == null || answered.ContainsKey(dialog))
            {
                return;
            }
            answered[dialog] = DateTime.Now;
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
            {
                Messages.Add((string)text.GetValue(dialog));
                dialog.Close();
            }
            else if (answers.Count > 0)
            {
                // Answered from the dialog's own message loop, so that a message box that the
                // answer brings up is closed by the next tick.
                Action<Form> answer = answers.Dequeue();
                dialog.BeginInvoke(new Action(() => answer(dialog)));
            }
            else
            {
                Messages.Add("unexpected dialog " + dialog.Text);
                dialog.Close();
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            Form.Dispose();
        }

        public static string DataPath(string name)
        {
            string path = Path.Combine(TestContext.CurrentContext.WorkDirectory, "data", TestContext.CurrentContext.Test.Name.GetHashCode().ToString("x"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Delete(path);
            return path;
        }
    }
}
