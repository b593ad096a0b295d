/*
 * Builds a small sign-in window from two styled text fields and a rounded button, placing each
 * returned control before adding all three to the form and running it.
 */
namespace brataVik
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // A sign-in form built from the library's two calls.
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var form = new Form { Text = "brataVik example", ClientSize = new Size(311, 190), BackColor = Color.WhiteSmoke };

            // The helper returns the panel that wraps the box, so setting Location moves the panel
            // with the box inside it.
            var user = CustomStyleHelper.CreateStyledTextBox(new TextBox(), placeholder: "User name");
            user.Location = new Point(20, 20);

            var password = CustomStyleHelper.CreateStyledTextBox(new TextBox(), placeholder: "Password", isPassword: true);
            password.Location = new Point(20, 70);

            var signIn = new Button { Text = "Sign in", Location = new Point(20, 125), Size = new Size(271, 40) };
            CustomStyleHelper.ApplyRoundedButtonStyle(signIn);

            form.Controls.AddRange(new Control[] { user, password, signIn });
            Application.Run(form);
        }
    }
}
