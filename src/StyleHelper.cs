using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Utility class that we find useful when styling application.
    /// </summary>
    public static class StyleHelper
    {
        /// <summary>
        /// Underlying accent color
        /// </summary>
        private static readonly Color DEFAULT_ACCENT_COLOR = Color.SteelBlue;

        /// <summary>
        /// Underlying border/line color
        /// </summary>
        private static readonly Color DEFAULT_LINE_COLOR = Color.LightGray;

        /// <summary>
        /// Defines the apply-styles proto-dummy font for Arial 9 Regular.
        /// </summary>
        private static readonly Font PROTOTYPE_FONT = new Font(new FontFamily("Arial"), 9);

        /// <summary>
        /// Defines the apply-styles proto-dummy font for Arial 9 Regular.
        /// </summary>
        private static readonly Font PROTOTYPE_TEXTBOX_FONT = new Font(new FontFamily("Arial"), 9);

        /// <summary>
        /// The spacious main form's border width.
        /// </summary>
        private const int FORM_BORDER_WIDTH = 4;

        /// <summary>
        /// The thin, line, control (e.g. button/panel) border style.
        /// </summary>
        private const int CONTROL_BORDER_WIDTH = 1;

        /// <summary>
        /// The thin, line, highlight grid border width.
        /// </summary>
        private const int GRID_HIGHLIGHT_WIDTH = 2;

        /// <summary>
        /// Header1 font size. It is a relatively-bigger, bold font.
        /// </summary>
        private const int HEADER1_FONT_SIZE = 11;

        /// <summary>
        /// In case of a WinForms label, Header1 = tag indicates it is a header tab.
        /// </summary>
        private const string HEADER1_TAG = "Header1";

        /// <summary>
        /// In case of a WinForms label, GridBody1 = tag indicates it is a grid-cell element.
        /// </summary>
        private const string GRIDBODY1_TAG = "GridBody1";

        /// <summary>
        /// In case of a WinForms panel, PanelSides1 = tag indicates that it is a colored two sides.
        /// </summary>
        private const string PANEL_SIDES1_TAG = "PanelSides1";

        /// <summary>
        /// In case of WinForms label or panels, Cell1 = tag indicates element is the most prominent cell.
        /// </summary>
        private const string CELL1_TAG = "Cell1";

        /// <summary>
        /// In case of WinForms label or panels, Cell2 = tag indicates element is a non-prominent though visibly distinct cell.
        /// </summary>
        private const string CELL2_TAG = "Cell2";

        /// <summary>
        /// In case of WinForms label or panels, Cell3 = tag indicates element is a deactivated/invisible/passed-cell.
        /// </summary>
        private const string CELL3_TAG = "Cell3";

        /// <summary>
        /// Ordinary body font size. It is a regular font
        /// </summary>
        private const int BODY_FONT_SIZE = 9;

        /// <summary>
        /// Ordinary body textbox font size. It is a regular font
        /// </summary>
        private const int TEXTBOX_FONT_SIZE = 9;

        /// <summary>
        /// The percentage we want highlight to be hovered with.
        /// </summary>
        private const int HOVER_FACTOR = 30;

        /// <summary>
        /// Cursor location interpretation from client coordinates to system.
        /// </summary>
        public const int WM_NCHITTEST = 0x84;

        /// <summary>
        /// In coordinates, it is the within-client position.
        /// </summary>
        public const int HTCLIENT = 0x1;

        /// <summary>
        /// In coordinates, it indicates the point on the screen occupied by a window title or title bar.
        /// </summary>
        public const int HTCAPTION = 0x2;

        /// <summary>
        /// Textual label color.
        /// </summary>
        public static Color TextColor { get; private set; }

        /// <summary>
        /// Accent color.
        /// </summary>
        public static Color AccentColor { get; private set; }

        /// <summary>
        /// Hover color.
        /// </summary>
        public static Color HoverColor { get; private set; }

        /// <summary>
        /// Line color.
        /// </summary>
        public static Color LineColor { get; private set; }

        /// <summary>
        /// Light color.
        /// </summary>
        public static Color LightColor { get; private set; }

        /// <summary>
        /// (Red) Highlight color.
        /// </summary>
        public static Color GridHighlightColor { get; private set; }

        /// <summary>
        /// Active cell color.
        /// </summary>
        public static Color ActiveCellColor { get; private set; }

        /// <summary>
        /// Normal (ready-state) cell colors.
        /// </summary>
        public static Color NormalCellColor { get; private set; }

        /// <summary>
        /// Inactive /passed/disabled cell colors.
        /// </summary>
        public static Color InactiveCellColor { get; private set; }


        /// <summary>
        /// Static constructor that basically only initializes the colors.
        /// </summary>
        static StyleHelper()
        {
            TextColor           = Color.Black;
            AccentColor         = DEFAULT_ACCENT_COLOR;
            LineColor           = DEFAULT_LINE_COLOR;
            LightColor          = Color.White;
            GridHighlightColor  = Color.Firebrick;
            ActiveCellColor     = AccentColor;
            NormalCellColor     = ControlPaint.LightLight(AccentColor);
            InactiveCellColor   = ControlPaint.Light(LineColor);

            // The hover color moves each accent channel 30% of the way toward 255, using integer
            // division. For SteelBlue (70,130,180): R = 185*30/100 + 70 = 125, G = 125*30/100 +
            // 130 = 167, B = 75*30/100 + 180 = 202.
            int newR = AccentColor.R;
            int newG = AccentColor.G;
            int newB = AccentColor.B;

            // incremental differences
            newR = Math.Min((255 - newR) * HOVER_FACTOR / 100 + newR, 255);
            newG = Math.Min((255 - newG) * HOVER_FACTOR / 100 + newG, 255);
            newB = Math.Min((255 - newB) * HOVER_FACTOR / 100 + newB, 255);
            // Alpha is copied from the accent color unchanged.
            HoverColor = Color.FromArgb(AccentColor.A, newR, newG, newB);
        }

        /// <summary>
        /// Given a Form, use this to style everything into proper scheme we have set.
        /// </summary>
        /// <param name="rootControl">The (top level) form holding everything to style.</param>
        public static void Style(Control rootControl)
        {
            // argument NULL validation
            if (rootControl == null)
                throw new ArgumentNullException("rootControl");

            // gets the list of all controls
            var allControls = new List<Control>();
            // The list holds the root first, then every descendant depth-first with each parent
            // ahead of its children, so a form is styled before its contents.
            GetAllControls(rootControl, allControls);

            // all grids
            foreach (var ctrl in allControls)
            {
                // Styles form
                var form = ctrl as Form;
                // The first matching type wins because of continue, so order matters. TabPage
                // derives from Panel and must be tested before Panel. LinkLabel falls under Label.
                if (form != null)
                {
                    // Each call to Style subscribes the event handlers again, so after n calls a
                    // handler runs n times per event.
                    StyleForm(form);
                    continue;
                }

                // Styles data grids, e.g. tables
                var grid = ctrl as DataGridView;
                if (grid != null)
                {
                    StyleDataGridView(grid);
                    continue;
                }

                // Styles button
                var button = ctrl as Button;
                if (button != null)
                {
                    StyleButton(button);
                    continue;
                }

                // Styles label
                var label = ctrl as Label;
                if (label != null)
                {
                    StyleLabel(label);
                    continue;
                }

                // Styles tab control
                var tabControl = ctrl as TabControl;
                if (tabControl != null)
                {
                    StyleTabControl(tabControl);
                    continue;
                }

                // Styles tab page
                var tabPage = ctrl as TabPage;
                if (tabPage != null)
                {
                    StyleTabPage(tabPage);
                    continue;
                }

                // Styles panel
                var panel = ctrl as Panel;
                if (panel != null)
                {
                    StylePanel(panel);
                    continue;
                }

                // Styles radiobutton
                var radioButton = ctrl as RadioButton;
                // RadioButton and CheckBox derive from ButtonBase, not Button, so they get past
                // the Button test. Neither derives from the other, so at most one of these last
                // two branches applies.
                if (radioButton != null)
                {
                    StyleRadioButton(radioButton);
                }

                // Styles checkbox
                var checkBox = ctrl as CheckBox;
                if (checkBox != null)
                {
                    StyleCheckbox(checkBox);
                }
            }
        }

        /// <summary>
        /// Given a Form, use this to remove extra mouse actions.
        /// </summary>
        /// <param name="rootControl">The (top level) form holding everything to style.</param>
        public static void StopStyling(Control rootControl)
        {
            // argument NULL validation
            if (rootControl == null)
                throw new ArgumentNullException("rootControl");

            // gets the list of all controls
            var allControls = new List<Control>();
            // Only forms, grids and buttons have handlers to remove. Every other control keeps the
            // colors and fonts it was given.
            GetAllControls(rootControl, allControls);

            // all grids
            foreach (var ctrl in allControls)
            {
                // Stops styling form
                var form = ctrl as Form;
                if (form != null)
                {
                    StopStylingForm(form);
                    continue;
                }

                // Stops styling data grids, e.g. tables
                var grid = ctrl as DataGridView;
                if (grid != null)
                {
                    StopStylingDataGridView(grid);
                    continue;
                }

                // Stops styling button
                var button = ctrl as Button;
                if (button != null)
                {
                    StopStylingButton(button);
                }
            }
        }

        /// <summary>
        /// Resizes the grid's columns as much space it can fit in.
        /// </summary>
        /// <param name="grid"></param>
        public static void SizeGridColumnsToFit(DataGridView grid)
        {
            // argument NULL validation
            if (grid == null)
                throw new ArgumentNullException("grid");

            // the total width of all columns
            int totalColumnWidth = grid.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);

            // compensating for the (optional) row header width
            if (grid.RowHeadersVisible)
                totalColumnWidth += grid.RowHeadersWidth;

            // the distance to the right-edge of the grid.
            int width = grid.Width - totalColumnWidth;
            // The last column is only ever widened. When the columns already overflow the grid,
            // nothing shrinks.
            if (width > 0)
            {
                // uses the last visible column as buffer
                var lastVisibleColumn = GetLastVisibleColumn(grid);
                if (lastVisibleColumn != null)
                {
                    lastVisibleColumn.Width += width;
                }
            }
        }

        /// <summary>
        /// Represents excessive data grid stylings that we want applied.
        /// </summary>
        /// <param name="grid">The grid to style.</param>
        private static void StyleDataGridView(DataGridView grid)
        {
            // argument NULL validation
            if (grid == null)
                throw new ArgumentNullException("grid");

            // Header colors set below take effect only while header visual styles are off.
            grid.EnableHeadersVisualStyles = false;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grid.GridColor = ControlPaint.DarkDark(AccentColor);

            // base grid/per-cell style
            grid.BackColor = LightColor;
            grid.Font = new Font(PROTOTYPE_FONT, FontStyle.Regular);
            grid.BorderStyle = BorderStyle.None;
            // This is derived from the grid's current background, so each call lightens it further
            // from whatever it was.
            grid.BackgroundColor = ControlPaint.LightLight(grid.BackgroundColor);

            // highlight color for rows
            grid.GridColor = ControlPaint.LightLight(ControlPaint.LightLight(AccentColor));

            // assigns style to column header
            grid.ColumnHeadersDefaultCellStyle.BackColor = AccentColor;
            grid.ColumnHeadersDefaultCellStyle.ForeColor = LightColor;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font(PROTOTYPE_FONT, FontStyle.Bold);

            // assigns style to column value
            grid.DefaultCellStyle.BackColor = LightColor;
            grid.DefaultCellStyle.Font = new Font(PROTOTYPE_FONT, FontStyle.Regular);
            grid.DefaultCellStyle.ForeColor = TextColor;
            grid.DefaultCellStyle.SelectionBackColor = ControlPaint.LightLight(ControlPaint.LightLight(AccentColor));
            grid.DefaultCellStyle.SelectionForeColor = TextColor;

            // the default cell border style (single line)
            grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            grid.CellPainting += grid_CellPainting;
            grid.Paint += grid_Paint;

            // a nuclear color for frozen columns
            foreach (DataGridViewColumn col in grid.Columns)
            {
                // Only columns already frozen when Style runs get the bold tinted look. Columns
                // frozen later stay plain.
                if (!col.Frozen)
                    continue;
                col.DefaultCellStyle.BackColor = ControlPaint.LightLight(ControlPaint.LightLight(AccentColor));
                col.DefaultCellStyle.Font = new Font(PROTOTYPE_FONT, FontStyle.Bold);
            }

            // a nuclear color for the entire row number headers
            grid.RowHeadersDefaultCellStyle.BackColor = ControlPaint.LightLight(ControlPaint.LightLight(AccentColor));
            grid.RowHeadersDefaultCellStyle.Font = new Font(PROTOTYPE_FONT, FontStyle.Bold);
            grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// Represents excessive data grid stylings that we want to stop giving mouse highlighting.
        /// </summary>
        /// <param name="grid">The grid to style.</param>
        private static void StopStylingDataGridView(DataGridView grid)
        {
            // argument NULL validation
            if (grid == null)
                throw new ArgumentNullException("grid");

            // orders highlighting to stop
            grid.CellPainting -= grid_CellPainting;
            grid.Paint -= grid_Paint;
        }

        /// <summary>
        /// Represents excessive button styling that star mouse-over events.
        /// </summary>
        /// <param name="button">The button to style.</param>
        private static void StyleButton(Button button)
        {
            // argument NULL validation
            if (button == null)
                throw new ArgumentNullException("button");

            // sets button and border colors
            button.FlatStyle = FlatStyle.Flat;
            SetButtonColors(button);
            // Colors are recomputed whenever Enabled flips, so enabled and disabled buttons look
            // different without any caller involvement.
            button.EnabledChanged += button_EnabledChanged;
        }

        /// <summary>
        /// Stops reacting to a button's enabled status changes.
        /// </summary>
        /// <param name="button">The button.</param>
        private static void StopStylingButton(Button button)
        {
            // argument NULL validation
            if (button == null)
                throw new ArgumentNullException("button");

            // orders highlighting to stop
            button.EnabledChanged -= button_EnabledChanged;
        }

        /// <summary>
        /// Represents action to perform when a button's enabled status is changed.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">Event arguments.</param>
        private static void button_EnabledChanged(object sender, EventArgs e)
        {
            // convert to Button, or exit quietly
            var ctrl = sender as Button;
            if (ctrl == null)
                return;

            // updates the button's colors based on state
            SetButtonColors(ctrl);
        }

        /// <summary>
        /// Sets the button and border colors of the given button.
        /// </summary>
        /// <param name="button">The button to set.</param>
        private static void SetButtonColors(Button button)
        {
            // argument NULL validation
            if (button == null)
                throw new ArgumentNullException("button");

            // the way buttons are coded, it automatically disables on click.
            // therefore we color differently depending on whether button is enabled or not.
            if (button.Enabled)
            {
                button.FlatAppearance.BorderColor = AccentColor;
                button.BackColor = AccentColor;
                button.ForeColor = LightColor;
            }
            else
            {
                button.BackColor = ControlPaint.LightLight(AccentColor);
                // The border takes the disabled back color, so a disabled button shows no visible
                // border.
                button.FlatAppearance.BorderColor = button.BackColor;
                button.ForeColor = LightColor;
            }
        }


        /// <summary>
        /// Represents excessive styling to apply to given radiobutton.
        /// </summary>
        /// <param name="radioButton">The radiobutton to style.</param>
        private static void StyleRadioButton(RadioButton radioButton)
        {
            // argument NULL validation
            if (radioButton == null)
                throw new ArgumentNullException("radioButton");

            // a flat, accent-colored radio button
            radioButton.FlatStyle = FlatStyle.Flat;
            radioButton.FlatAppearance.BorderColor = AccentColor;
            radioButton.BackColor = LightColor;
            radioButton.ForeColor = AccentColor;
        }

        /// <summary>
        /// Represents excessive styling to apply to given Checkbox.
        /// </summary>
        /// <param name="checkBox">The Checkbox to style.</param>
        private static void StyleCheckbox(CheckBox checkBox)
        {
            // argument NULL validation
            if (checkBox == null)
                throw new ArgumentNullException("checkBox");

            // a flat, accent-colored Checkbox
            checkBox.FlatStyle = FlatStyle.Flat;
            checkBox.FlatAppearance.BorderColor = AccentColor;
            checkBox.BackColor = LightColor;
            checkBox.ForeColor = AccentColor;
            // Check boxes are always bold at body size, whatever their tag.
            checkBox.Font = new Font(PROTOTYPE_FONT.FontFamily, BODY_FONT_SIZE, FontStyle.Bold);
        }

        /// <summary>
        /// Represents excessive styling to apply to given label based on its tag.
        /// </summary>
        /// <param name="label">Label to style.</param>
        private static void StyleLabel(Label label)
        {
            // argument NULL validation
            if (label == null)
                throw new ArgumentNullException("label");

            // default textual font settings
            var fontStyle = FontStyle.Bold;
            // Untagged labels, or labels whose tag matches none of the keys, stay bold,
            // accent-colored, at body size.
            label.ForeColor = AccentColor;

            // default font size is body
            int fontSize = BODY_FONT_SIZE;

            // based on tag, the label might have a different custom setting.
            if (label.Tag != null)
            {
                var labelTag = label.Tag.ToString();
                // Label and panel tags are compared case-insensitively. The grid highlight tag is
                // compared case-sensitively.
                if (labelTag.Equals(HEADER1_TAG, StringComparison.OrdinalIgnoreCase))
                {
                    fontSize = HEADER1_FONT_SIZE;
                }
                else if (labelTag.Equals(GRIDBODY1_TAG, StringComparison.OrdinalIgnoreCase))
                {
                    label.ForeColor = TextColor;
                    fontStyle = FontStyle.Regular;
                }
                else if (labelTag.Equals(CELL1_TAG, StringComparison.OrdinalIgnoreCase))
                {
                    label.ForeColor = LightColor;
                }
                else if (labelTag.Equals(CELL2_TAG, StringComparison.OrdinalIgnoreCase))
                {
                    label.ForeColor = ControlPaint.Dark(AccentColor);
                }
                else if (labelTag.Equals(CELL3_TAG, StringComparison.OrdinalIgnoreCase))
                {
                    label.ForeColor = ControlPaint.Dark(LineColor);
                }
            }

            // The font is built last, so every branch above only needs to choose a size and a
            // style.
            label.Font = new Font(PROTOTYPE_FONT.FontFamily, fontSize, fontStyle);
        }

        /// <summary>
        /// Represents excessive form styling stuff.
        /// </summary>
        /// <param name="form">The form to style.</param>
        private static void StyleForm(Form form)
        {
            // argument NULL validation
            if (form == null)
                throw new ArgumentNullException("form");

            // colors form
            form.BackColor = LightColor;
            form.ForeColor = AccentColor;

            // form has no borders
            form.FormBorderStyle = FormBorderStyle.None;
            // With no system border left, this handler draws the only visible frame of the form.
            form.Paint += form_Paint;
        }

        /// <summary>
        /// Represents excessive form stop-stylings stuff.
        /// </summary>
        /// <param name="form">The form to style.</param>
        private static void StopStylingForm(Form form)
        {
            // argument NULL validation
            if (form == null)
                throw new ArgumentNullException("form");

            // removes button event hooking
            form.EnabledChanged -= button_EnabledChanged;
            // Both the Paint and EnabledChanged handlers are removed here.
            form.Paint -= form_Paint;
        }

        /// <summary>
        /// Represents excessive tab page stylings.
        /// </summary>
        /// <param name="tabPage">The tab page to style.</param>
        private static void StyleTabPage(TabPage tabPage)
        {
            // argument NULL validation
            if (tabPage == null)
                throw new ArgumentNullException("tabPage");

            // sets colors
            tabPage.BackColor = LightColor;
        }

        /// <summary>
        /// Represents excessive tab control stylings.
        /// </summary>
        /// <param name="tabControl">The tab control to style.</param>
        private static void StyleTabControl(TabControl tabControl)
        {
            // argument NULL validation
            if (tabControl == null)
                throw new ArgumentNullException("tabControl");

            // sets colors
            tabControl.BackColor = LightColor;
            tabControl.ForeColor = AccentColor;
        }

        /// <summary>
        /// Represents excessive panel stylings.
        /// </summary>
        /// <param name="panel">The panel to style.</param>
        private static void StylePanel(Panel panel)
        {
            // argument NULL validation
            if (panel == null)
            {
                throw new ArgumentNullException("panel");
            }

            // don't replace non-panel child instances
            if (panel.GetType().IsSubclassOf(typeof(Panel)))
            {
                return;
            }

            // extracts the tag, or uses blank if tag is not given
            var panelTag = panel.Tag == null ? string.Empty : panel.Tag.ToString();
            if (panelTag.Equals(CELL1_TAG, StringComparison.OrdinalIgnoreCase))
            {
                panel.BackColor = ActiveCellColor;
            }
            else if (panelTag.Equals(CELL2_TAG, StringComparison.OrdinalIgnoreCase))
            {
                panel.BackColor = NormalCellColor;
            }
            else if (panelTag.Equals(CELL3_TAG, StringComparison.OrdinalIgnoreCase))
            {
                panel.BackColor = InactiveCellColor;
            }
            else
            {
                panel.BackColor = LightColor;
            }
        }

        /// <summary>
        /// Event handler that draws boxes based on the tag.
        /// </summary>
        /// <param name="sender">The control issuing the paint event.</param>
        /// <param name="e">Arguments.</param>
        private static void form_Paint(object sender, PaintEventArgs e)
        {
            var form = sender as Form;

            // validation against weird form
            if (form == null)
            {
                return;
            }

            // gets the rectangle bounding the LLHC of the control
            var borderRectangle = new Rectangle(0, 0, form.ClientRectangle.Width, form.ClientRectangle.Height);

            // draws rectangle around the form space
            using (Pen pen = new Pen(AccentColor, FORM_BORDER_WIDTH))
                e.Graphics.DrawRectangle(pen, borderRectangle);
        }

        /// <summary>
        /// For grid, makes the content cell appear to have a border line around that respective cell.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // this flag prevents painting-event runaway
            e.Handled = true;

            // paints it as usual
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);

            // very light color that is extremely thin; we hardly use this
            using (var pen = new Pen(LineColor, CONTROL_BORDER_WIDTH))
            {
                // the rectangle has to expand by negative half-width to have the rim to show
                Rectangle r = e.CellBounds;
                // Shifting left and up by the pen width lays this cell's top and left lines over
                // the neighbouring cells' bottom and right edges, producing one thin grid line.
                r.X -= CONTROL_BORDER_WIDTH;
                r.Y -= CONTROL_BORDER_WIDTH;

                // a visual hint of where rows/cell is have
                e.Graphics.DrawRectangle(pen, r);
            }

            // the sender, which should be a grid view.
            var grid = (DataGridView)sender;

            // skips putting any highlights onto the grid view.
            if (grid.Tag == null)
            {
                return;
            }

            // obtains the tag
            var gridTagData = grid.Tag.ToString();
            // The expected tag looks like "Highlight1:2,10,50,20", meaning x=2, y=10, width=50,
            // height=20 in grid pixels. Any other shape is ignored silently.
            var gridTag = gridTagData.Split(new[] { ':' });

            // checks if clause format is "Highlight1:x,y,w,h" pattern
            if (gridTag.Length != 2)
            {
                return;
            }
            
            // the "Highlight1" keyword
            if (gridTag[0] != "Highlight1")
            {
                return;
            }

            // the tag's clauses
            var coordinate = gridTag[1].Split(new[] { ',' });

            // check if correct clause number is given
            if (coordinate.Length != 4)
            {
                // All four numbers must parse as integers. One bad value skips the highlight
                // without raising an error.
                return;
            }

            // extracted grid coordinates
            int x, y, width, height;

            // parse X
            if (!Int32.TryParse(coordinate[0], out x))
            {
                return;
            }

            // parse Y
            if (!Int32.TryParse(coordinate[1], out y))
            {
                return;
            }

            // parse width
            if (!Int32.TryParse(coordinate[2], out width))
            {
                return;
            }

            // parse height
            if (!Int32.TryParse(coordinate[3], out height))
            {
                return;
            }
            
            // a much thicker colored line that is really saliant about drawing attention.
            using (var pen = new Pen(GridHighlightColor, GRID_HIGHLIGHT_WIDTH))
            {
                // the actual row data
                var coord = new Rectangle(x, y, width, height);
                // Moving down 1 and shrinking by 1 keeps the bottom edge where it was while
                // pulling the top line inside the area.
                coord.Y += 1; // the +1 is not a mistake, only height should be restricted
                coord.Height -= 1; // negation is intentional as well

                // pathological case where coordinates sometimes turn to be 0
                if (coord.X == 0)
                {
                    // At x = 0 the left half of the 2 px line would be clipped, so it is pushed in
                    // by 1 while the right edge stays put.
                    coord.X += 1;
                    coord.Width -= 1;
                }

                // the args say it is drawn inside to account for line width
                e.Graphics.DrawRectangle(pen, coord);
            }
        }

        /// <summary>
        /// Paint event handler for data grid views.
        /// </summary>
        /// <param name="sender">The (data grid view) control to style.</param>
        /// <param name="e">The paint arguments passed.</param>
        private static void grid_Paint(object sender, PaintEventArgs e)
        {
            // attempts to convert to grid; otherwise exit
            var grid = sender as DataGridView;
            if (grid == null)
            {
                return;
            }

            // note that it is not the grid view. the grid view is a containment inside the parent frame.
            if (grid.Parent == null)
            {
                // The frame is drawn on the parent around the grid's bounds, so a grid without a
                // parent gets no frame.
                return;
            }

            // paint the frame
            using (var g = grid.Parent.CreateGraphics())
            {
                // a line
                using (var pen = new Pen(LineColor, GRID_HIGHLIGHT_WIDTH))
                {
                    // Grid location and size are in parent coordinates, so the frame hugs the
                    // grid's outer edge.
                    var buffer = new Rectangle(grid.Location, grid.Size);

                    g.DrawRectangle(pen, buffer);
                }
            }
        }

        /// <summary>
        /// Gets the 'last' visible column in the grid. Used for column size adjustment.
        /// </summary>
        /// <param name="grid">The grid with columns.</param>
        /// <returns>The last visible column in the grid. null</returns>
        private static DataGridViewColumn GetLastVisibleColumn(DataGridView grid)
        {
            // argument NULL validation
            if (grid == null)
                throw new ArgumentNullException("grid");

            // searches from the end to the beginnings for a visible column
            for (int i = grid.ColumnCount - 1; i >= 0; --i)
            {
                // Scanning runs by index from the end, so the result follows column index order,
                // not DisplayIndex.
                if (grid.Columns[i].Visible)
                    return grid.Columns[i];
            }

            // failure to find a visible column
            return null;
        }

        /// <summary>
        /// Recursively returns all controls, and considers their children.
        /// </summary>
        /// <param name="control">The control to begin recursive drawing.</param>
        /// <param name="list">All included controls, including children.</param>
        private static void GetAllControls(Control control, List<Control> list)
        {
            // adds current control to list
            list.Add(control);

            // iterates over children
            foreach (Control ctrl in control.Controls)
            {
                GetAllControls(ctrl, list);
            }
        }

        /// <summary>
        /// Returns true if the color is the same.
        /// </summary>
        /// <param name="color1">First color.</param>
        /// <param name="color2">Second color.</param>
        /// <returns>True if the given colors are the same.</returns>
        private static bool IsSameColor(Color color1, Color color2)
        {
            // Only the ARGB channels are compared. Two colors count as equal even when one is
            // named and the other is built from numbers, which Color's own equality would treat as
            // different.
            if (color1.A != color2.A)
            {
                return false;
            }

            if (color1.R != color2.R)
            {
                return false;
            }

            if (color1.B != color2.B)
            {
                return false;
            }

            if (color1.G != color2.G)
            {
                return false;
            }

            return true;
        }
    }
}
