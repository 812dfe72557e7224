// The host application's part, and no more: a window with one button, labelled with the report's
// name, that runs the G7 report.
using System;
using System.Windows.Forms;
using ATSIICore.Report;

static class Program
{
    [STAThread]
    static void Main()
    {
        IReport report = new G7Report.G7Report();
        Form window = new Form { Text = "Reports" };
        Button button = new Button { Text = report.GetName(), Dock = DockStyle.Fill };
        button.Click += delegate { report.Run(window); };
        window.Controls.Add(button);
        Application.Run(window);
    }
}
