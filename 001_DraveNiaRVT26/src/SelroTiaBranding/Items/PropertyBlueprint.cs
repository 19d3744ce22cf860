/*
 * Builds the rows of a property panel. Each Item property setter goes through SetValue, which
 * raises PropertyChanged on every set, even when the new value equals the old one. A Category
 * groups Items under a name. Its AddNewItem builds a row, appends it to Items and returns it.
 */
using System.Collections.ObjectModel;
using SelroTiaBranding.Base;

namespace SelroTiaBranding.Items.PropertyBlueprint
{
    /// <summary>
    /// One property row of the panel: its label, value, options and the view model property it
    /// stands for.
    /// </summary>
    public class Item : BindableBase
    {
        private bool isChecked;
        private string label;
        private string value;
        private ObservableCollection<string> options;
        private string propertyName;

        public bool IsChecked { get { return isChecked; } set { SetValue(ref isChecked, value); } }
        public string Label { get { return label; } set { SetValue(ref label, value); } }
        public string Value { get { return this.value; } set { SetValue(ref this.value, value); } }
        public ObservableCollection<string> Options { get { return options; } set { SetValue(ref options, value); } }
        public string PropertyName { get { return propertyName; } set { SetValue(ref propertyName, value); } }
    }

    public class Category
    {
        public string Name { get; set; }
        public ObservableCollection<Item> Items { get; set; } = new ObservableCollection<Item>();

        /// <summary>
        /// Items starts empty and keeps rows in call order. The options collection is stored as the
        /// same object, so later changes to it show in the row.
        /// </summary>
        public Item AddNewItem(string propertyName, string value, string label, ObservableCollection<string> options)
        {
            var item = new Item { PropertyName = propertyName, Value = value, Label = label, Options = options };
            Items.Add(item);
            return item;
        }
    }
}
