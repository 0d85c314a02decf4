/*
 * Stacks controls from the top down, placing each row below the control added last. Rows must
 * therefore be added before the buttons, and AddButtons comes last because it sizes and styles the
 * dialog to fit.
 */
namespace SATScrapper.UserInterface
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    ///     Lays out a dialog: one labelled control a row, then the accept and cancel buttons.
    /// </summary>
    internal static class FormLayout
    {
        public static T AddRow<T>(Form form, string label, T control) where T : Control
        {
            var top = NextTop(form, 12);
            form.Controls.Add(new Label { Text = label, Left = 12, Top = top + 3, Width = 140 });
            // Every control starts at x 160 and is 280 wide, and it keeps its own height.
            control.SetBounds(160, top, 280, control.Height);
            form.Controls.Add(control);
            return control;
        }

        public static void AddButtons(Form form, string title, EventHandler accept)
        {
            var top = NextTop(form, 20);
            var btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Left = 260, Top = top };
            var btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Left = 360, Top = top, DialogResult = DialogResult.Cancel };
            btnAceptar.Click += accept;
            form.Controls.Add(btnAceptar);
            form.Controls.Add(btnCancelar);
            form.AcceptButton = btnAceptar;
            form.CancelButton = btnCancelar;
            form.Text = title;
            // The height leaves 40 pixels below the buttons' top.
            form.ClientSize = new Size(460, top + 40);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
        }

        private static int NextTop(Form form, int gap)
        {
            // For example, if the last control ends at Bottom 35, a gap of 12 gives a top of 43.
            // An empty form starts at the gap.
            return form.Controls.Count == 0 ? gap : form.Controls[form.Controls.Count - 1].Bottom + gap - 4;
        }
    }
}
