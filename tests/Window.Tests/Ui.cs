using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Window.Tests
{
    /// <summary>
    /// Drives the forms as a user would, through their own controls and handlers: controls by name, tool bar
    /// buttons by caption, modal dialogs and message boxes answered while they are open.
    /// </summary>
    static class Ui
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>The tool bar button with the caption (the DevExpress stand-in shows bar items as ToolStrip buttons).</summary>
        public static ToolStripItem Bar(Control root, string caption)
        {
            return Descendants(root).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == caption);
        }

        static IEnumerable<Control> Descendants(Control root)
        {
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>Calls a handler the form wires to an event that has no PerformClick (e.g. a tree's NodeMouseClick).</summary>
        public static void Handler(object form, string name, object sender, EventArgs e)
        {
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender, e });
        }

        /// <summary>
        /// Runs the action; meanwhile (also inside the modal dialogs it opens) every open form is passed to drive once,
        /// and every message box is answered. Returns the texts of the message boxes.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> drive = null)
        {
            var messages = new List<string>();
            var failures = new List<Exception>();
            Run(action, drive, messages, failures, new HashSet<Form>(Application.OpenForms.Cast<Form>()));
            if (failures.Count > 0)
                throw new AggregateException(failures);
            return messages;
        }

        static void Run(Action action, Action<Form> drive, List<string> messages, List<Exception> failures, HashSet<Form> driven)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && driven.Add(f)).ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                            form.Close();
                        }
                        else if (drive != null)
                        {
                            // A timer does not tick inside its own Tick: a fresh one answers what the form opens meanwhile.
                            // A failure closes the form, so that its modal loop ends and the test reports it.
                            try { Run(() => drive(form), drive, messages, failures, driven); }
                            catch (Exception ex) { failures.Add(ex); form.Close(); }
                        }
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Lets the forms' timers and events run until the condition holds (false after the time out).</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Focuses and selects the grid rows that match, as a click on them does.</summary>
        public static void Select(GridControl grid, Func<object, bool> match)
        {
            var view = (GridView)grid.MainView;
            var rows = Descendants(grid).OfType<DataGridView>().Single();
            List<int> handles = Enumerable.Range(0, rows.Rows.Count).Where(h => view.GetRow(h) != null && match(view.GetRow(h))).ToList();
            rows.CurrentCell = rows.Rows[handles[0]].Cells[0];
            handles.ForEach(h => rows.Rows[h].Selected = true);
        }

        public static IEnumerable<T> Rows<T>(GridControl grid)
        {
            var view = (GridView)grid.MainView;
            for (int handle = 0; view.GetRow(handle) != null; handle++)
                yield return (T)view.GetRow(handle);
        }
    }
}
