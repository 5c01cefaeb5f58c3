using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Every test drives forms on the one UI loop, so none may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Dialogs
{
    static Dialogs()
    {
        // A failure inside a timer tick leaves the modal loop instead of opening an error dialog.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
    }

    /// <summary>
    /// Runs show and, as a user would, looks at the first dialog it opens and presses the button
    /// with that text. Returns the dialog, or null when none opened.
    /// </summary>
    public static Form Answer(string button, Action show, Action<Form> look = null)
    {
        Form seen = null;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (form == null) return;
            timer.Stop();
            seen = form;
            look?.Invoke(form);
            All(form).OfType<Button>().First(b => b.Text == button).PerformClick();
        };
        timer.Start();
        try
        {
            show();
        }
        finally
        {
            timer.Dispose();
        }
        return seen;
    }

    public static IEnumerable<Control> All(Control root)
    {
        return root.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));
    }
}
