/*
 * Lifecycle contract of Exist, Create and Delete, which the global and phase alarm table
 * interfaces extend.
 */
namespace Norvavan.Tracking
{
    public interface ITable
    {
        // methods
        bool Exist();
        void Create();
        void Delete();
    }
}
