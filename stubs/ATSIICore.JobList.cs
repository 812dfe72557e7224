// Stand-in for the host application's job chooser: the G7 report's jobs come from the XML job
// database (see ATSIIAppsHelper), listed in a plain form with an OK button.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ATSIICore.Targets;
using GenericGUI;

namespace ATSIICore.JobList
{
    /// <summary>Job names by job id, in database order.</summary>
    public class JobList : Dictionary<int, string>
    {
    }

    public class JobListFactory
    {
        /// <summary>The jobs whose Standard is the name of the standard asked for.</summary>
        public JobList CreateJobListFromDBFiltered(EStandardType standard)
        {
            JobList jobList = new JobList();
            foreach (DataRow row in ATSIIAppsHelper.GetSqlConnection().Tables["Job"].Rows)
            {
                if ((string)row["Standard"] == standard.ToString())
                    jobList.Add(Convert.ToInt32(row["JobId"]), (string)row["JobName"]);
            }
            return jobList;
        }
    }

    public class ModelJobChooser
    {
        public readonly JobList JobList;

        public ModelJobChooser(JobList jobList)
        {
            JobList = jobList;
        }
    }

    public class FrmJobChooserView : Form
    {
        public readonly ListBox JobListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Value" };

        public FrmJobChooserView()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Text = "Choose a job";
            Controls.Add(JobListBox);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>The chosen job's id, or -1 when no job is chosen.</summary>
        public int SelectedJobId
        {
            get { return JobListBox.SelectedItem == null ? -1 : ((KeyValuePair<int, string>)JobListBox.SelectedItem).Key; }
        }
    }

    public class ControllerJobChooser
    {
        /// <summary>Fills the view with the model's jobs and selects the first.</summary>
        public ControllerJobChooser(FrmJobChooserView view, ModelJobChooser model, Shower shower)
        {
            foreach (KeyValuePair<int, string> job in model.JobList)
                view.JobListBox.Items.Add(job);
            if (view.JobListBox.Items.Count > 0)
                view.JobListBox.SelectedIndex = 0;
        }
    }
}
