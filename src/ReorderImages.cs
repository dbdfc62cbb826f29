using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace webm
{
    public static class ReorderImages
    {
        public enum MoveE { E_TOP, E_UP, E_DOWN, E_BOTTOM }

        /// <summary>
        /// Moves the selected items to the top, one up, one down or to the bottom. They keep
        /// their order among themselves and stay selected; an item that meets the edge or a
        /// selected item that can't move stays where it is.
        /// </summary>
        public static void MoveItem(MoveE direction, ref ListBox list) {
            List<int> picked = list.SelectedIndices.Cast<int>().ToList();
            List<int> order = Enumerable.Range(0, list.Items.Count).ToList();
            switch (direction) {
                case MoveE.E_TOP:
                    order = picked.Concat(order.Except(picked)).ToList();
                    break;
                case MoveE.E_BOTTOM:
                    order = order.Except(picked).Concat(picked).ToList();
                    break;
                case MoveE.E_UP:
                    for (int i = 1; i < order.Count; i++)
                        if (picked.Contains(order[i]) && !picked.Contains(order[i - 1]))
                            Swap(order, i - 1);
                    break;
                case MoveE.E_DOWN:
                    for (int i = order.Count - 2; i >= 0; i--)
                        if (picked.Contains(order[i]) && !picked.Contains(order[i + 1]))
                            Swap(order, i);
                    break;
            }
            object[] items = list.Items.Cast<object>().ToArray();
            list.BeginUpdate();
            list.Items.Clear();
            foreach (int i in order)
                list.Items.Add(items[i]);
            for (int i = 0; i < order.Count; i++)
                list.SetSelected(i, picked.Contains(order[i]));
            list.EndUpdate();
        }

        private static void Swap(List<int> order, int first) {
            int item = order[first];
            order[first] = order[first + 1];
            order[first + 1] = item;
        }
    }
}
