using System.IO;
using System.Windows.Forms;
using TBRaterByr;
using Xunit;

public class RegisterTests
{
    [Fact]
    public void TheDialog_RefusesAWrongAndABlankCodeAndSavesNothing()
    {
        Form1 form = Ui.Start();
        // This snapshot proves that a refused code writes no file next to the program.
        string[] filesBefore = Directory.GetFiles(Application.StartupPath);
        int boxes = 0;
        Form dialog = null;

        Ui.Modal(() => Ui.Click(form, "btnRegister"), top =>
        {
            if (!(top is Register))
            {
                // Each refused code shows one message box, so two codes give two boxes.
                boxes++;
                Ui.Answer(top, DialogResult.OK);
                return;
            }
            dialog = top;
            // The blank code trims to empty and is refused in the same way as the wrong one.
            foreach (string code in new[] { "wrong", "  " })
            {
                Ui.Get<TextBox>(top, "txtRegCode").Text = code;
                Ui.Click(top, "btnReg");
                // A refused code leaves the dialog open.
                Assert.True(top.Visible);
            }
            top.Close();
        });

        Assert.NotNull(dialog);
        Assert.Same(form, ((Register)dialog).prtForm);
        Assert.Equal(2, boxes);
        Assert.False(form.registered);
        Assert.True(Ui.Get<Button>(form, "btnRegister").Visible);
        Assert.Equal(filesBefore, Directory.GetFiles(Application.StartupPath));
        Ui.Close(form);
    }
}
