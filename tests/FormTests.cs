using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VolumeCalculator;
using Xunit;

public class FormTests
{
    [Fact]
    public void ProgramOpensTheMainWindow()
    {
        string title = null;
        System.Drawing.Color iconPixel = default;
        var thread = new Thread(() =>
        {
            Application.Idle += (s, e) =>
            {
                Form form = Application.OpenForms.OfType<VolumeCalculatorForm>().First();
                title = form.Text;
                iconPixel = form.Icon.ToBitmap().GetPixel(8, 8);
                form.Close();
            };
            typeof(VolumeCalculatorForm).Assembly.EntryPoint.Invoke(null, null);
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(30000));
        Assert.Equal("Volume Calculator", title);
        Assert.Equal(0, iconPixel.A);
    }
}
