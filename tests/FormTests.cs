/*
 * Opens the application's windows on their own STA threads and checks what they show. Each test
 * queues an Application.Idle handler, which runs once the form's message loop is waiting. In the
 * first test the handler reads the main window's title and an icon pixel, then closes the window,
 * which ends the loop the entry point started. In the second it accepts the project dialog. Values
 * are copied into locals and asserted only after the thread is joined.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VolumeCalculator;
using Xunit;

// libgdiplus is not thread-safe: the forms of two tests must not be made at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormTests
{
    [Fact]
    public void ProgramOpensTheMainWindow()
    {
        string title = null;
        System.Drawing.Color iconPixel = default;
        OnStaThread(() =>
        {
            EventHandler close = null;
            close = (s, e) =>
            {
                // Application.Idle is shared by every thread under Mono: the handler goes with its form.
                Application.Idle -= close;
                Form form = Application.OpenForms.OfType<VolumeCalculatorForm>().First();
                title = form.Text;
                // Pixel (8, 8) of the window icon must be fully transparent.
                iconPixel = form.Icon.ToBitmap().GetPixel(8, 8);
                form.Close();
            };
            Application.Idle += close;
            // Invoking Main runs Application.Run, which returns only after the Idle handler closes
            // the form.
            typeof(VolumeCalculatorForm).Assembly.EntryPoint.Invoke(null, null);
        });
        Assert.Equal("Volume Calculator", title);
        Assert.Equal(0, iconPixel.A);
    }

    [Fact]
    public void SelectProjectShowsTheChosenFolder()
    {
        string label = null;
        OnStaThread(() =>
        {
            var form = new VolumeCalculatorForm();
            EventHandler accept = null;
            accept = (s, e) =>
            {
                // Idle can fire before the dialog is open, so the handler waits for a form other
                // than the main one and unhooks only then.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is VolumeCalculatorForm));
                if (dialog == null) return;
                Application.Idle -= accept;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            Application.Idle += accept;
            // The click handler returns once the dialog is accepted unchanged, which the test
            // expects to pick Application.StartupPath.
            typeof(VolumeCalculatorForm).GetMethod("SelectProjectButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            label = ((Label)typeof(VolumeCalculatorForm).GetField("lblProjectFolder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
        });
        Assert.Equal("Selected project: " + Application.StartupPath, label);
        // The chosen folder is also kept in the form's static project path.
        Assert.Equal(Application.StartupPath, typeof(VolumeCalculatorForm).GetField("_projectPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
    }

    // Windows Forms runs a form's dialogs and message loop on an STA thread.
    private static void OnStaThread(ThreadStart body)
    {
        var thread = new Thread(body);
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // A 30 second limit fails the test instead of letting it hang when a window is never
        // closed.
        Assert.True(thread.Join(30000));
    }
}
