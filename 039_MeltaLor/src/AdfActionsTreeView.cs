/*
 * A node of the actions tree. It has a name, a label width, child nodes and, optionally, an action
 * whose IsActionVisible flag decides the node's visibility.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace MeltaLor
{
    public class AdfActionsTreeView
    {
        private ADFAction action;
        public string Name { get; set; } = "";
        public int LabelWidth { get; set; } = 180;
        public ObservableCollection<AdfActionsTreeView> Items { get; set; } = new ObservableCollection<AdfActionsTreeView>();

        public ADFAction Action
        {
            get
            {
                return action;
            }
            // Visibility is worked out only when an action is assigned; later changes to
            // IsActionVisible are not picked up. Assigning null throws NullReferenceException.
            set
            {
                action = value;

                if (action.IsActionVisible)
                {
                    ActionVisibility = Visibility.Visible;
                }
                else
                {
                    ActionVisibility = Visibility.Collapsed;
                }
            }
        }

        public bool IsAction { get; set; }
        public System.Windows.TextTrimming TextTrim { get; set; }

        public Visibility ActionVisibility { get; set; }
    }
}
