namespace GarreZo
{
    /// <summary>
    /// Base of the driver list items; nothing reads a member of it.
    /// </summary>
    public class TreeViewItemBase
    {
    }

    public class selection
    {
    }

    public class Notupdatedselection
    {
    }
}
