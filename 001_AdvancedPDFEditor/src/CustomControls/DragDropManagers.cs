using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AdvancedPDFEditor.CustomControls
{
    // Lets the user reorder the items of a ListView by dragging them; the items source is an ObservableCollection<T>.
    public class ListViewDragDropManager<T> where T : class
    {
        private ListView listView_0;

        private Point point_0;

        private T gparam_0;

        public ListViewDragDropManager(ListView listView)
        {
            ListView = listView;
        }

        public bool ShowDragAdorner { get; set; }

        public double DragAdornerOpacity { get; set; }

        public ListView ListView
        {
            get { return listView_0; }
            set
            {
                if (listView_0 == value)
                {
                    return;
                }
                if (listView_0 != null)
                {
                    DragDropMover.smethod_1(listView_0, method_0, method_1, method_2);
                }
                listView_0 = value;
                if (listView_0 != null)
                {
                    DragDropMover.smethod_0(listView_0, method_0, method_1, method_2);
                }
            }
        }

        private void method_0(object sender, MouseButtonEventArgs e)
        {
            point_0 = e.GetPosition(listView_0);
            gparam_0 = DragDropMover.smethod_2(listView_0, e.OriginalSource) as T;
        }

        private void method_1(object sender, MouseEventArgs e)
        {
            gparam_0 = DragDropMover.smethod_3(listView_0, e, point_0, gparam_0);
        }

        private void method_2(object sender, DragEventArgs e)
        {
            DragDropMover.smethod_4<T>(listView_0, e);
        }
    }

    // The same for the rows of a DataGrid.
    public class DataGridDragDropManager<T> where T : class
    {
        private DataGrid dataGrid_0;

        private Point point_0;

        private T gparam_0;

        public DataGridDragDropManager(DataGrid dataGrid)
        {
            dataGrid_0 = dataGrid;
        }

        public bool AllowDataGridRowDragDrop { get; set; }

        public double DragAdornerOpacity { get; set; }

        public void BindDataGrid(DataGrid dataGrid)
        {
            dataGrid_0 = dataGrid;
            DragDropMover.smethod_0(dataGrid_0, method_0, method_1, method_2);
        }

        private void method_0(object sender, MouseButtonEventArgs e)
        {
            point_0 = e.GetPosition(dataGrid_0);
            gparam_0 = AllowDataGridRowDragDrop ? DragDropMover.smethod_2(dataGrid_0, e.OriginalSource) as T : null;
        }

        private void method_1(object sender, MouseEventArgs e)
        {
            gparam_0 = DragDropMover.smethod_3(dataGrid_0, e, point_0, gparam_0);
        }

        private void method_2(object sender, DragEventArgs e)
        {
            if (AllowDataGridRowDragDrop)
            {
                DragDropMover.smethod_4<T>(dataGrid_0, e);
            }
        }
    }

    // A drop that moves an item within its list.
    public class ProcessDropEventArgs<T> : System.EventArgs where T : class
    {
        public ObservableCollection<T> ItemsSource { get; set; }

        public int MovedFromIndex { get; set; }

        public int InsertIndex { get; set; }

        public DragDropEffects Effects { get; set; }
    }

    internal static class DragDropMover
    {
        internal static void smethod_0(ItemsControl control, MouseButtonEventHandler down, MouseEventHandler move, DragEventHandler drop)
        {
            control.AllowDrop = true;
            control.PreviewMouseLeftButtonDown += down;
            control.PreviewMouseMove += move;
            control.Drop += drop;
        }

        internal static void smethod_1(ItemsControl control, MouseButtonEventHandler down, MouseEventHandler move, DragEventHandler drop)
        {
            control.PreviewMouseLeftButtonDown -= down;
            control.PreviewMouseMove -= move;
            control.Drop -= drop;
        }

        // The item under an element of the control.
        internal static object smethod_2(ItemsControl control, object source)
        {
            DependencyObject element = source as DependencyObject;
            while (element != null && !(element is Visual))
            {
                element = LogicalTreeHelper.GetParent(element);
            }
            if (element == null)
            {
                return null;
            }
            DependencyObject container = ItemsControl.ContainerFromElement(control, element);
            return container == null ? null : control.ItemContainerGenerator.ItemFromContainer(container);
        }

        // Starts the drag once the mouse has moved far enough with the button down; returns the item still to drag.
        internal static T smethod_3<T>(ItemsControl control, MouseEventArgs e, Point start, T item) where T : class
        {
            if (item == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return null;
            }
            Vector vector = e.GetPosition(control) - start;
            if (System.Math.Abs(vector.X) < SystemParameters.MinimumHorizontalDragDistance && System.Math.Abs(vector.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return item;
            }
            DragDrop.DoDragDrop(control, new DataObject(typeof(T), item), DragDropEffects.Move);
            return null;
        }

        // Moves the dragged item to the place of the item it was dropped on.
        internal static void smethod_4<T>(ItemsControl control, DragEventArgs e) where T : class
        {
            T dragged = e.Data.GetData(typeof(T)) as T;
            ObservableCollection<T> items = control.ItemsSource as ObservableCollection<T>;
            T target = smethod_2(control, e.OriginalSource) as T;
            if (dragged == null || items == null || target == null || dragged == target)
            {
                return;
            }
            items.Move(items.IndexOf(dragged), items.IndexOf(target));
        }
    }
}
