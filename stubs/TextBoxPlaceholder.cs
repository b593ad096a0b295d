// Stand-in for TextBox.PlaceholderText, which the TextBox of .NET Framework 4.8 and of Mono lacks.
// Under Mono a TextBox raises no Paint event and draws none of its own child controls, so the
// placeholder is a grey Label laid over the box in the box's parent.

namespace brataVik
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public static class TextBoxPlaceholder
    {
        // One label per box, kept only as long as the box lives.
        private static readonly ConditionalWeakTable<TextBox, Label> Labels = new ConditionalWeakTable<TextBox, Label>();

        extension(TextBox textBox)
        {
            public string PlaceholderText
            {
                set
                {
                    var label = Labels.GetValue(textBox, Attach);
                    label.Text = value ?? string.Empty;
                    Update(textBox, label);
                }
            }
        }

        private static Label Attach(TextBox textBox)
        {
            var label = new Label { ForeColor = SystemColors.GrayText };
            label.Click += (s, e) => textBox.Focus();

            EventHandler update = (s, e) => Update(textBox, label);
            // The box usually gets its parent, place and font after the placeholder is set.
            textBox.ParentChanged += (s, e) =>
            {
                label.Parent = textBox.Parent;
                Update(textBox, label);
            };
            textBox.LocationChanged += update;
            textBox.SizeChanged += update;
            textBox.FontChanged += update;
            textBox.TextChanged += update;
            textBox.GotFocus += update;
            textBox.LostFocus += update;
            return label;
        }

        private static void Update(TextBox textBox, Label label)
        {
            label.Font = textBox.Font;
            label.Bounds = textBox.Bounds;
            // Mono draws no text in a label shorter than one line, and its text box can be shorter.
            label.Height = Math.Max(textBox.Height, label.PreferredHeight);
            label.BackColor = textBox.BackColor;
            label.Visible = label.Text.Length > 0 && textBox.TextLength == 0 && !textBox.Focused;
            label.BringToFront();
        }
    }
}
