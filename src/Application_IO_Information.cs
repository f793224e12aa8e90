namespace Solar
{
    /// <summary>
    /// One stored item of the list. IsNew puts the item on the list under its Key and Name.
    /// </summary>
    public class Application_IO_Information
    {
        private ItemType ItemCAT { get; }

        private string Key { get; }

        public string Name { get; }

        /// <summary>
        /// An Electrical_Solar_Item for EEE_Solar, null for other types.
        /// </summary>
        public object Item { get; }

        public Application_IO_Information(ItemType ItemCAT, string Key, string Value, bool IsNew)
        {
            this.ItemCAT = ItemCAT;
            this.Key = Key;
            this.Name = Value;
            if (ItemCAT == ItemType.EEE_Solar)
                Item = new Electrical_Solar_Item(Key);
            if (IsNew)
                new Application_IO_Information_Core(ItemCAT).Add(Key, Value);
        }

        /// <summary>
        /// An item switched off in its Availability row is left out of the list.
        /// </summary>
        public bool Available
        {
            get
            {
                return (Item as Electrical_Solar_Item)?.Available ?? true;
            }
        }

        public void Remove()
        {
            (Item as Electrical_Solar_Item)?.RemoveAll();
            new Application_IO_Information_Core(ItemCAT).Remove(Key);
        }
    }
}
