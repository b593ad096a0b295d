/*
 * Gives WinForms text boxes and buttons a flat look with rounded corners. CreateStyledTextBox
 * removes the TextBox border and places it in a new Panel, which it returns. The panel's Paint
 * handler fills and outlines a rounded path, and the outline changes color as the text box gains
 * or loses focus. ApplyRoundedButtonStyle changes an existing Button in place, clipping it to a
 * rounded Region and swapping its back color on hover and press. Both methods get their shape from
 * RoundedRect, and each call keeps its state in captured locals, so every styled control tracks
 * its own flags.
 */
using System.Drawing.Drawing2D;

namespace brataVik
{
    using System.Drawing;
    using System.Windows.Forms;

    public static class CustomStyleHelper
    {
        public static Panel CreateStyledTextBox(
            TextBox textBox,
            int width = 271,
            int height = 40,
            int radius = 6,
            string placeholder = "",
            bool isPassword = false,
            ContentAlignment textAlign = ContentAlignment.MiddleLeft,
            string fontFamily = "Segoe UI",
            float fontSize = 10f)
        {
            // Basic textbox config
            textBox.BorderStyle = BorderStyle.None;
            textBox.Multiline = false;
            textBox.Font = new Font(fontFamily, fontSize);
            textBox.ForeColor = Color.Gray;
            textBox.PlaceholderText = placeholder;
            textBox.UseSystemPasswordChar = isPassword;
            // ContentAlignment gives each row a hex digit whose bits 1, 2 and 4 are Left, Center
            // and Right, so the masks pick the column whatever the row.
            textBox.TextAlign = ((int)textAlign & 0x222) != 0 ? HorizontalAlignment.Center
                : ((int)textAlign & 0x444) != 0 ? HorizontalAlignment.Right
                : HorizontalAlignment.Left;
            textBox.BackColor = Color.White;
            textBox.Margin = new Padding(0);

            var borderPanel = new Panel
                              {
                                  Width = width,
                                  Height = height,
                                  BackColor = Color.Transparent,
                                  Padding = new Padding(0),
                                  Margin = new Padding(0)
                              };

            // Shared by the Paint handler and the Enter and Leave handlers, so each panel
            // remembers the focus of its own text box.
            var isFocused = false;

            borderPanel.Paint += (s, e) =>
            {
                var g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Subtracting one keeps the right and bottom edges of the path on the last pixel
                // column and row, not one past them, where the outline would be clipped.
                using (GraphicsPath path = RoundedRect(new Rectangle(0, 0, borderPanel.Width - 1, borderPanel.Height - 1), radius))
                using (var brush = new SolidBrush(Color.White))
                using (var pen = new Pen(isFocused ? Color.MediumPurple : Color.Gray, 1.5f))
                {
                    g.FillPath(brush, path);
                    g.DrawPath(pen, path);
                }
            };

            // This centers the box vertically, with integer division rounding down: a box 23
            // pixels tall in a 40-pixel panel gets a top of (40 - 23) / 2 = 8.
            textBox.Location = new Point(10, (height - textBox.Height) / 2);
            // This leaves a 10-pixel inset on each side, so the default width of 271 gives a text
            // box 251 wide.
            textBox.Width = width - 20;
            // The anchors keep both side insets when the panel is resized, but the vertical
            // position is set only here.
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            borderPanel.Controls.Add(textBox);

            textBox.Enter += (s, e) =>
            {
                isFocused = true;
                // Changing the flag alone draws nothing; Invalidate queues a repaint so the Paint
                // handler picks up the new pen color.
                borderPanel.Invalidate();
            };
            textBox.Leave += (s, e) =>
            {
                isFocused = false;
                borderPanel.Invalidate();
            };

            return borderPanel;
        }

        private static GraphicsPath RoundedRect(Rectangle bounds, int radius)
        {
            int diameter = radius * 2;
            var path = new GraphicsPath();

            // GDI+ refuses an arc with no size, so a radius of 0 gives square corners.
            if (radius <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            path.StartFigure();
            // Each arc sweeps 90 degrees inside a diameter-sized square at one corner, going
            // top-left, top-right, bottom-right, then bottom-left. The path joins consecutive arcs
            // with straight segments to form the top, right and bottom edges, and CloseFigure adds
            // the left edge.
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();

            return path;
        }

        public static void ApplyRoundedButtonStyle(
            Button button,
            int radius = 10,
            Color defaultColor = default,
            Color hoverColor = default,
            Color clickColor = default)
        {
            // A Color parameter cannot have a non-constant default, so default stands for "not
            // given" here and is replaced by a preset color.
            if (defaultColor == default)
            {
                defaultColor = Color.MediumPurple;
            }

            if (hoverColor == default)
            {
                hoverColor = Color.FromArgb(130, 100, 200);
            }

            if (clickColor == default)
            {
                clickColor = Color.FromArgb(110, 80, 180);
            }

            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = defaultColor;
            button.ForeColor = Color.White;

            bool isHovering = false, isClicking = false;

            button.MouseEnter += (s, e) =>
                                 {
                                     isHovering = true;
                                     UpdateColor();
                                 };
            button.MouseLeave += (s, e) =>
                                 {
                                     isHovering = false;
                                     UpdateColor();
                                 };
            button.MouseDown += (s, e) =>
                                {
                                    isClicking = true;
                                    UpdateColor();
                                };
            button.MouseUp += (s, e) =>
                              {
                                  isClicking = false;
                                  UpdateColor();
                              };

            // A style is often applied before the button gets its final size, so the corners are
            // cut again whenever it is resized.
            RoundCorners();
            button.Resize += (s, e) => RoundCorners();

            return;

            void RoundCorners()
            {
                // The full button size is used here, with no one-pixel trim, because the Region
                // clips the control rather than being stroked.
                using (GraphicsPath path = RoundedRect(new Rectangle(0, 0, button.Width, button.Height), radius))
                {
                    button.Region = new Region(path);
                }
            }

            void UpdateColor()
            {
                // A press takes precedence over hover. If the mouse is released while still over
                // the button, isHovering is still true, so the color returns to hoverColor rather
                // than defaultColor.
                if (isClicking)
                {
                    button.BackColor = clickColor;
                }
                else if (isHovering)
                {
                    button.BackColor = hoverColor;
                }
                else
                {
                    button.BackColor = defaultColor;
                }
            }
        }
    }
}
