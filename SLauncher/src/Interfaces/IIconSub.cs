namespace SLauncher.Interfaces
{
    /// <summary>
    /// A part of the item properties window; SaveAll writes its fields into the item.
    /// </summary>
    public interface IIconSub
    {
        void SaveAll();
    }
}
