/*
 * Checks the two styling calls through what they visibly change: panel layout and text box
 * settings, the alignment mapping, the focus border as drawn to a bitmap, and the button colours
 * and clipping region. Small subclasses expose protected event raisers so that focus and mouse
 * transitions can be driven directly, without a shown window or real user input.
 */
namespace brataVik
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Xunit;

    public class CustomStyleHelperTests
    {
        // Exposes the protected event raisers that a user's focus and mouse would call.
        private class FocusBox : TextBox
        {
            public void RaiseEnter() => OnEnter(EventArgs.Empty);

            public void RaiseLeave() => OnLeave(EventArgs.Empty);
        }

        private class MouseButton : Button
        {
            /// <summary>
            /// MouseDown and MouseUp both receive this one left-button click at (5, 5) with no
            /// wheel delta.
            /// </summary>
            private static readonly MouseEventArgs LeftClick = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

            public void RaiseMouseEnter() => OnMouseEnter(EventArgs.Empty);

            public void RaiseMouseLeave() => OnMouseLeave(EventArgs.Empty);

            public void RaiseMouseDown() => OnMouseDown(LeftClick);

            public void RaiseMouseUp() => OnMouseUp(LeftClick);
        }

        [Fact]
        public void StyledTextBoxSitsCentredInsideItsPanel()
        {
            var box = new TextBox();

            // The panel is 271 by 40 and the box sits 10 pixels in, centred vertically: a
            // 20-pixel-high box would land at y = (40 - 20) / 2 = 10. A width of 251 leaves 271 -
            // 10 - 251 = 10 pixels on the right as well.
            var panel = CustomStyleHelper.CreateStyledTextBox(box, placeholder: "User", isPassword: true);

            Assert.Equal(new Size(271, 40), panel.Size);
            Assert.Same(panel, box.Parent);
            Assert.Equal(new Point(10, (40 - box.Height) / 2), box.Location);
            Assert.Equal(251, box.Width);
            Assert.True(box.UseSystemPasswordChar);
            Assert.Equal(10f, box.Font.Size);
        }

        [Fact]
        public void TextAlignSetsTheBoxsHorizontalAlignment()
        {
            // One box restyled in turn, so each call has to change what the last one set.
            var box = new TextBox();

            // ContentAlignment carries both axes, but a TextBox only aligns horizontally, so
            // TopRight maps to Right and MiddleCenter maps to Center.
            CustomStyleHelper.CreateStyledTextBox(box, textAlign: ContentAlignment.TopRight);
            Assert.Equal(HorizontalAlignment.Right, box.TextAlign);
            CustomStyleHelper.CreateStyledTextBox(box, textAlign: ContentAlignment.MiddleCenter);
            Assert.Equal(HorizontalAlignment.Center, box.TextAlign);
            // With no textAlign given, the box falls back to Left, which shows that the default
            // overwrites the earlier Center rather than leaving it in place.
            CustomStyleHelper.CreateStyledTextBox(box);
            Assert.Equal(HorizontalAlignment.Left, box.TextAlign);
        }

        [Fact]
        public void BorderIsPurpleOnlyWhileTheBoxHasFocus()
        {
            var box = new FocusBox();
            var panel = CustomStyleHelper.CreateStyledTextBox(box);

            // Colours are compared as ARGB because pixels read back from a bitmap are unnamed, so
            // Color equality with a named colour would fail even when the values match.
            Assert.Equal(Color.Gray.ToArgb(), TopBorder(panel).ToArgb());
            // Raising Enter and Leave directly drives the focus handlers without needing a shown
            // form.
            box.RaiseEnter();
            Assert.Equal(Color.MediumPurple.ToArgb(), TopBorder(panel).ToArgb());
            box.RaiseLeave();
            Assert.Equal(Color.Gray.ToArgb(), TopBorder(panel).ToArgb());
        }

        [Fact]
        public void ButtonGetsFlatDefaultOrGivenColours()
        {
            var plain = new Button();
            CustomStyleHelper.ApplyRoundedButtonStyle(plain);

            Assert.Equal(FlatStyle.Flat, plain.FlatStyle);
            Assert.Equal(0, plain.FlatAppearance.BorderSize);
            Assert.Equal(Color.MediumPurple, plain.BackColor);
            Assert.Equal(Color.White, plain.ForeColor);

            var given = new Button();
            CustomStyleHelper.ApplyRoundedButtonStyle(given, defaultColor: Color.Teal);
            Assert.Equal(Color.Teal, given.BackColor);

            var empty = new Button();
            // Color.Empty counts as not given, so the default MediumPurple is used.
            CustomStyleHelper.ApplyRoundedButtonStyle(empty, defaultColor: Color.Empty);
            Assert.Equal(Color.MediumPurple, empty.BackColor);
        }

        [Fact]
        public void ButtonShowsHoverAndPressColours()
        {
            var button = new MouseButton();
            // The positional arguments are the radius, then the normal, hover and pressed colours,
            // as the assertions below confirm.
            CustomStyleHelper.ApplyRoundedButtonStyle(button, 10, Color.Teal, Color.Gold, Color.Navy);

            button.RaiseMouseEnter();
            Assert.Equal(Color.Gold, button.BackColor);
            button.RaiseMouseDown();
            Assert.Equal(Color.Navy, button.BackColor);
            // Releasing the mouse while still over the button returns it to the hover colour; only
            // MouseLeave restores Teal.
            button.RaiseMouseUp();
            Assert.Equal(Color.Gold, button.BackColor);
            button.RaiseMouseLeave();
            Assert.Equal(Color.Teal, button.BackColor);
        }

        [Fact]
        public void ButtonCornersAreRoundedAndFollowItsSize()
        {
            var button = new Button { Size = new Size(100, 40) };
            CustomStyleHelper.ApplyRoundedButtonStyle(button, radius: 10);

            // With a 10-pixel radius, the corner pixel (0, 0) falls outside the region while the
            // centre stays inside.
            Assert.False(button.Region.IsVisible(0, 0));
            Assert.True(button.Region.IsVisible(50, 20));
            // The region must be rebuilt on resize: (150, 30) lies outside the old 100 by 40
            // shape, and (199, 0) is the new top-right corner.
            button.Size = new Size(200, 60);
            Assert.True(button.Region.IsVisible(150, 30));
            Assert.False(button.Region.IsVisible(199, 0));

            var square = new Button();
            CustomStyleHelper.ApplyRoundedButtonStyle(square, radius: 0);
            // A zero radius leaves the corners square, so (0, 0) stays inside the region.
            Assert.True(square.Region.IsVisible(0, 0));
        }

        // The middle of the top edge, where the border stroke is drawn over the panel.
        private static Color TopBorder(Panel panel)
        {
            // DrawToBitmap renders the panel and its painted border off-screen, and the bitmap is
            // disposed once the single pixel has been read.
            using (var bitmap = new Bitmap(panel.Width, panel.Height))
            {
                panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
                return bitmap.GetPixel(panel.Width / 2, 0);
            }
        }
    }
}
