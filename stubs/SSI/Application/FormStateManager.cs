// Stand-in for the maker's shared framework (SSI): window state kept by form name, serialised with XmlSerializer.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SSI.Application
{
    public class FormStateManager : IFormStateManager
    {
        public class FormState
        {
            public string Name;
            public FormWindowState WindowState;
            public Size Size;
            public Point Location;
        }

        public List<FormState> States = new List<FormState>();

        public void Restore(Form form)
        {
            FormState state = States.Find(s => s.Name == form.Name);
            if (state == null)
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = state.Location;
            form.Size = state.Size;
            form.WindowState = state.WindowState;
        }

        public void Save(Form form)
        {
            FormState state = States.Find(s => s.Name == form.Name);
            if (state == null)
            {
                state = new FormState { Name = form.Name };
                States.Add(state);
            }
            state.WindowState = form.WindowState;
            // A maximised or minimised window keeps its normal bounds for the next restore.
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            state.Size = bounds.Size;
            state.Location = bounds.Location;
        }
    }
}
