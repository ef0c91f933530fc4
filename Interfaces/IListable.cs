namespace Interfaces
{
    /// <summary>
    /// Marks a control that a host may show as one entry of a list; it asks for no members yet.
    /// </summary>
    public interface IListable
    {
    }
}
