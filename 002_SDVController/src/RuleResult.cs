#pragma warning disable 1591

namespace SDVController
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Resources;

    /// <summary>
    /// class to build the Rule list in the Details tab
    /// </summary>
    internal class RuleResult
    {
        private string _name;
        private string _result;
        private bool _completed;
        private bool _isPrecondition;
        private string _action = string.Empty;
        private Visibility _visible = Visibility.Hidden;
        private string _bugPath = string.Empty;

        /// <summary>
        /// Builds one row from the tool's raw rule name, status code, defect flag, trace path and
        /// precondition flag. The name and status strings must not be null, since both are trimmed.
        /// </summary>
        public RuleResult(string n, string r, bool defect, string bp, bool isPrecondition)
        {
            name = n.Trim();
            this.isPrecondition = isPrecondition;
            // Status codes are matched after trimming and are case-sensitive, so " COMPLETED "
            // counts as COMPLETED but "completed" falls to the default case.
            switch (r.Trim())
            {
                case "COMPLETED":
                    result = (string)Resources.ResourceManager.GetObject("completed");
                    completed = true;
                    break;
                case "NOTAPPLICABLE":
                    result = (string)Resources.ResourceManager.GetObject("notApplicable");
                    completed = true;
                    break;
                // Any other status reads as not completed and leaves completed false, which
                // compareResult uses for ordering.
                default:
                    result = (string)Resources.ResourceManager.GetObject("notCompleted");
                    break;
            }
            //set the action, if any
            if (!defect)
            {
                action = string.Empty;
            }
            else
            {
                // With the defect flag set, a precondition rule offers a property view and a
                // normal rule offers a defect view.
                if (isPrecondition)
                {
                    _action = (string)Resources.ResourceManager.GetObject("viewProperty");
                }
                else
                {
                    _action = (string)Resources.ResourceManager.GetObject("viewDefect");
                }
                // The defect flag also replaces the status text set above. For a precondition it
                // reads as satisfied, not as a defect.
                if (isPrecondition)
                {
                    result = (string)Resources.ResourceManager.GetObject("satisfied");
                }
                else
                {
                    result = (string)Resources.ResourceManager.GetObject("defect");
                }
                // Only rows with the defect flag become visible. All others keep the Hidden
                // default from the field.
                visible = System.Windows.Visibility.Visible;
            }

            // The trace path is stored unchanged, including null, for any row.
            bugPath = bp;
        }// Constructor

        public bool isPrecondition
        {
            get { return _isPrecondition; }
            set { _isPrecondition = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string action
        {
            get { return _action; }
            set { _action = value; }
        }

        public bool completed
        {
            get { return _completed; }
            set { _completed = value; }
        }

        public string bugPath
        {
            get { return _bugPath; }
            set { _bugPath = value; }
        }

        public Visibility visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// sort method to be used with list.sort()
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static int compareResult(RuleResult a, RuleResult b)
        {
            // Visible rows compare greater and so sort after hidden ones. Among hidden rows,
            // completed ones come after the rest. Rows alike in both compare equal.
            if (a.visible.Equals(Visibility.Visible))
                return b.visible.Equals(Visibility.Visible) ? 0 : 1;
            if (b.visible.Equals(System.Windows.Visibility.Visible))
                return -1;
            if (a.completed)
                return b.completed ? 0 : 1;
            if (b.completed)
                return -1;

            return 0;
        }

        /// <summary>
        /// compares the names of two RuleResult items
        /// </summary>
        /// <param name="a">RuleResult item</param>
        /// <param name="b">RuleResult item</param>
        /// <returns>one if the names are equal, otherwise zero</returns>
        public static int compareName(RuleResult a, RuleResult b)
        {
            return Convert.ToInt32(a.name.Equals(b.name));
        }

    }//class RuleResult

}//rootnamespace
#pragma warning restore 1591
