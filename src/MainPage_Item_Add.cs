namespace Solar
{
    public class MainPage_Item_Add
    {
        /// <summary>
        /// Adds a new stored item with a key and a name of its own. A Source item has its values
        /// copied into the new one. The list is refreshed so that the new card shows.
        /// </summary>
        public void Add(ItemType ItemCAT, object Source)
        {
            Application_IO_Information_Core Master = new Application_IO_Information_Core(ItemCAT);
            Master.ItemCount += 1;
            Application_IO_Information Information = new Application_IO_Information(ItemCAT, ItemCAT.ToString() + '_' + Master.ItemCount.ToString("D4"), "Solar Setup " + Master.ItemCount, true);

            if (Source is Electrical_Solar_Item SourceItem)
                (Information.Item as Electrical_Solar_Item).Duplicate = SourceItem.Duplicate;

            Package.Options.Core.Refresh();
        }
    }
}
