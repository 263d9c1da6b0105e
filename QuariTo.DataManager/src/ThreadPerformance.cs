/*
 * Declares a public class with a public parameterless Measure method.
 */
using QuariTo.Data.Common;
using QuariTo.Data;

namespace QuariTo.DataManager
{
    public class ThreadPerformance
    {
        public void Measure()
        {
        }

    }
}
