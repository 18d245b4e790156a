// Stand-in for the Elegant.Ui ribbon library, which no package registry serves. It is built on the
// matching WinForms controls and holds only the members that the program calls: a button runs the
// command named by its CommandName, the ribbon shows its tab pages under a row with the application
// button, the quick access buttons and the help button.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elegant.Ui
{
    /// <summary>
    /// Ribbon controls built on WinForms carry the library's properties, but most of those
    /// properties are only stored here: images, screen tips, accessible names, key tips and
    /// informativeness levels never reach the screen. A click goes from a Button's OnClick into a
    /// static table of Commands keyed by name, where a later Command of the same name replaces the
    /// earlier one. A DropDown then shows its PopupMenu, which adds itself to the owner's form.
    /// Layout is done by hand: RibbonGroup stacks its controls in columns and sets its own width,
    /// and RibbonTabPage puts the groups side by side at full height. Ribbon.EndInit copies the
    /// quick access list once, so that list must be filled before it runs. Items of an
    /// ApplicationMenu come ahead of Exit only if they are added before its EndInit.
    /// </summary>
    public enum RibbonApplicationButtonStyle { EncircledLogo }

    public enum QuickAccessToolbarPlacementMode { Custom }

    public enum PopupPlacementMode { BottomStretch, RightStretch }

    public enum SeparatorOrientation { Vertical, Horizontal }

    public interface IControl
    {
    }

    /// <summary>
    /// A named command. Every button whose CommandName is the name runs it, so one handler of
    /// Executed serves them all.
    /// </summary>
    public class Command
    {
        private static readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        public Command(string name)
        {
            commands[name] = this;
        }

        public event EventHandler Executed;

        internal static void Run(string name, object sender)
        {
            Command command;
            if (name != null && commands.TryGetValue(name, out command) && command.Executed != null)
            {
                command.Executed(sender, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// An image of a control in one of its states; the program's images are blank, so none is drawn.
    /// </summary>
    public class ControlImage
    {
        public ControlImage(string state, Image image)
        {
        }
    }

    public class ControlImages
    {
        public List<ControlImage> Images { get; } = new List<ControlImage>();
    }

    public class ScreenTip
    {
        public string Caption { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// A list that the ribbon's own lists are made of.
    /// </summary>
    public class ListWithEvents<T> : List<T>
    {
    }

    /// <summary>
    /// Nothing is done to the form in this stub, whereas the Elegant.Ui skinner draws the form's
    /// frame in the ribbon's style.
    /// </summary>
    public class FormFrameSkinner : Component
    {
        public Form Form { get; set; }
    }

    public class Button : System.Windows.Forms.Button, IControl
    {
        public Button()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public string CommandName { get; set; }

        public string Id { get; set; }

        public string DescriptionText { get; set; }

        public string InformativenessMinimumLevel { get; set; }

        public string InformativenessMaximumLevel { get; set; }

        public string InformativenessFixedLevel { get; set; }

        public ControlImages LargeImages { get; } = new ControlImages();

        public ControlImages SmallImages { get; } = new ControlImages();

        public ScreenTip ScreenTip { get; } = new ScreenTip();

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Command.Run(CommandName, this);
        }

        internal void Press()
        {
            OnClick(EventArgs.Empty);
        }
    }

    public class ToggleButton : Button
    {
        private bool pressed;

        public bool Pressed
        {
            get { return pressed; }
            set
            {
                pressed = value;
                BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Pressed = !Pressed;
            base.OnClick(e);
        }
    }

    /// <summary>
    /// A button that opens its popup beside the menu that holds it.
    /// </summary>
    public class DropDown : Button
    {
        public PopupMenu Popup { get; set; }

        public bool TogglePopupByClickWhenOpen { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Popup != null)
            {
                Popup.Show(this, new System.Drawing.Point(Parent.Width - Left, 0));
            }
        }
    }

    public class Separator : Control
    {
        public string Id { get; set; }

        public SeparatorOrientation Orientation { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Orientation == SeparatorOrientation.Horizontal)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
            }
            else
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, Width / 2, 0, Width / 2, Height);
            }
        }
    }

    public class ComboBox : System.Windows.Forms.ComboBox, IControl
    {
        public string Id { get; set; }

        public bool Editable
        {
            get { return DropDownStyle != ComboBoxStyle.DropDownList; }
            set { DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }

        public ScreenTip ScreenTip { get; } = new ScreenTip();

        public int TextEditorWidth { get; set; }
    }

    /// <summary>
    /// A number box with its label in front of it.
    /// </summary>
    public class NumericUpDown : Panel, ISupportInitialize, IControl
    {
        private readonly Label label = new Label { AutoSize = true, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
        private readonly System.Windows.Forms.NumericUpDown editor = new System.Windows.Forms.NumericUpDown { Dock = DockStyle.Fill };

        public NumericUpDown()
        {
            Controls.Add(editor);
            Controls.Add(label);
            editor.ValueChanged += (sender, e) => ValueChanged?.Invoke(this, e);
        }

        public event EventHandler ValueChanged;

        public string Id { get; set; }

        public FontStyle BannerTextStyle { get; set; }

        public Image EditorImage { get; set; }

        public string LabelAreaWidthTemplate { get; set; }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public ScreenTip ScreenTip { get; } = new ScreenTip();

        public int TextEditorWidth { get; set; }

        public int DecimalPlaces
        {
            get { return editor.DecimalPlaces; }
            set { editor.DecimalPlaces = value; }
        }

        public decimal Minimum
        {
            get { return editor.Minimum; }
            set { editor.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return editor.Maximum; }
            set { editor.Maximum = value; }
        }

        public decimal Value
        {
            get { return editor.Value; }
            set { editor.Value = value; }
        }

        public void BeginInit()
        {
            editor.BeginInit();
        }

        public void EndInit()
        {
            editor.EndInit();
        }
    }

    /// <summary>
    /// A group of ribbon controls, laid out top down in columns under its caption.
    /// </summary>
    public class RibbonGroup : Panel, ISupportInitialize
    {
        private const int CaptionHeight = 16;

        public string Id { get; set; }

        /// <summary>
        /// Only stored in this stub, so no launcher button appears on the group; in Elegant.Ui a
        /// true value shows the group's dialog launcher button.
        /// </summary>
        public bool DialogLauncherButtonVisible { get; set; }

        public FlowDirection FlowDirection { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int x = 3, y = 2, columnWidth = 0;
            foreach (Control control in Controls)
            {
                Size size = control.AutoSize ? control.PreferredSize : control.Size;
                if (y > 2 && y + size.Height > Height - CaptionHeight)
                {
                    x += columnWidth + 3;
                    y = 2;
                    columnWidth = 0;
                }
                control.Bounds = new Rectangle(new System.Drawing.Point(x, y), size);
                y += size.Height + 1;
                columnWidth = Math.Max(columnWidth, size.Width);
            }
            Width = Math.Max(x + columnWidth + 3, TextRenderer.MeasureText(Text, Font).Width + 6);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, Height - CaptionHeight, Width, CaptionHeight),
                SystemColors.GrayText, TextFormatFlags.HorizontalCenter);
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 2, Width - 1, Height - 2);
        }
    }

    /// <summary>
    /// A ribbon tab, which places its groups from left to right.
    /// </summary>
    public class RibbonTabPage : TabPage, ISupportInitialize
    {
        public string Id { get; set; }

        public string KeyTip { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int x = 2;
            foreach (Control control in Controls)
            {
                control.Bounds = new Rectangle(x, 1, control.Width, ClientSize.Height - 2);
                x += control.Width + 2;
            }
        }
    }

    /// <summary>
    /// A popup of buttons, shown over its form below or beside the control that opens it. Clicking
    /// a button that opens no further popup closes every popup of the form.
    /// </summary>
    public class PopupMenu : FlowLayoutPanel, ISupportInitialize
    {
        public PopupMenu()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = SystemColors.Window;
            Visible = false;
        }

        public ControlCollection Items
        {
            get { return Controls; }
        }

        public PopupPlacementMode PlacementMode { get; set; }

        public void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        internal void Show(Control owner, System.Drawing.Point location)
        {
            Form form = owner.FindForm();
            if (Parent != form)
            {
                form.Controls.Add(this);
            }
            Location = form.PointToClient(owner.PointToScreen(location));
            Visible = true;
            BringToFront();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Click += (sender, args) =>
            {
                if (!(sender is DropDown) && Parent != null)
                {
                    foreach (Control control in Parent.Controls)
                    {
                        if (control is PopupMenu)
                        {
                            control.Visible = false;
                        }
                    }
                }
            };
        }
    }

    public class ApplicationMenuRightPanePopupMenu : PopupMenu
    {
    }

    /// <summary>
    /// The menu of the ribbon's application button: its items, then the Exit button.
    /// </summary>
    public class ApplicationMenu : PopupMenu
    {
        private readonly System.Windows.Forms.Button exitButton = new System.Windows.Forms.Button { Text = "Exit", AutoSize = true };

        public ApplicationMenu()
        {
            exitButton.Click += (sender, e) => ExitButtonClick?.Invoke(this, e);
        }

        public event EventHandler ExitButtonClick;

        public int ContentMinimumHeight { get; set; }

        public string ExitButtonAccessibleDescription { get; set; }

        public string ExitButtonAccessibleName { get; set; }

        public string ExitButtonCommandName { get; set; }

        public ControlImages ExitButtonImages { get; } = new ControlImages();

        public ScreenTip ExitButtonScreenTip { get; } = new ScreenTip();

        public string OptionsButtonAccessibleDescription { get; set; }

        public string OptionsButtonAccessibleName { get; set; }

        public string OptionsButtonCommandName { get; set; }

        /// <summary>
        /// This stub builds no Options button, so the value is only stored, whereas Elegant.Ui
        /// shows that button on the application menu when it is true.
        /// </summary>
        public bool OptionsButtonVisible { get; set; }

        public override void EndInit()
        {
            Items.Add(exitButton);
        }
    }

    /// <summary>
    /// The ribbon: a row with the application button, the quick access buttons and the help
    /// button, above the tab pages.
    /// </summary>
    public class Ribbon : Panel, ISupportInitialize
    {
        private readonly FlowLayoutPanel toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly System.Windows.Forms.Button applicationButton = new System.Windows.Forms.Button { Text = "File", AutoSize = true };
        private readonly System.Windows.Forms.Button helpButton = new System.Windows.Forms.Button { Text = "?", AutoSize = true };
        private RibbonTabPage currentTabPage;

        public Ribbon()
        {
            Controls.Add(tabs);
            Controls.Add(toolbar);
            toolbar.Controls.Add(applicationButton);
            applicationButton.Click += (sender, e) =>
            {
                if (ApplicationButtonPopup != null)
                {
                    ApplicationButtonPopup.Show(applicationButton, new System.Drawing.Point(0, applicationButton.Height));
                }
            };
            helpButton.Click += (sender, e) => HelpButtonClick?.Invoke(this, e);
            tabs.SelectedIndexChanged += (sender, e) => currentTabPage = tabs.SelectedTab as RibbonTabPage;
        }

        public event EventHandler HelpButtonClick;

        public string Id { get; set; }

        public string ApplicationButtonAccessibleDescription { get; set; }

        public string ApplicationButtonAccessibleName { get; set; }

        public bool ApplicationButtonAnimationEnabled { get; set; }

        public ControlImages ApplicationButtonImages { get; } = new ControlImages();

        public ApplicationMenu ApplicationButtonPopup { get; set; }

        public RibbonApplicationButtonStyle ApplicationButtonStyle { get; set; }

        public string HelpButtonAccessibleDescription { get; set; }

        public string HelpButtonAccessibleName { get; set; }

        public ControlImages HelpButtonImages { get; } = new ControlImages();

        public bool HelpButtonVisible
        {
            get { return helpButton.Visible; }
            set { helpButton.Visible = value; }
        }

        public ControlImages LargeImages { get; } = new ControlImages();

        public ControlImages SmallImages { get; } = new ControlImages();

        public string MinimizeButtonAccessibleDescription { get; set; }

        public string MinimizeButtonAccessibleName { get; set; }

        public List<IControl> QuickAccessToolbarControls { get; } = new List<IControl>();

        public QuickAccessToolbarPlacementMode QuickAccessToolbarPlacementMode { get; set; }

        public TabControl.TabPageCollection TabPages
        {
            get { return tabs.TabPages; }
        }

        public RibbonTabPage CurrentTabPage
        {
            get { return currentTabPage; }
            set
            {
                currentTabPage = value;
                if (tabs.TabPages.Contains(value))
                {
                    tabs.SelectedTab = value;
                }
            }
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// A quick access button is a small copy of its control that presses the control.
        /// </summary>
        public void EndInit()
        {
            foreach (Button control in QuickAccessToolbarControls)
            {
                Button source = control;
                System.Windows.Forms.Button button = new System.Windows.Forms.Button { Text = source.Text, AutoSize = true };
                button.Click += (sender, e) => source.Press();
                toolbar.Controls.Add(button);
            }
            toolbar.Controls.Add(helpButton);
            CurrentTabPage = currentTabPage;
        }
    }
}
