/*
 * Empty class with a public parameterless constructor and no fields or methods.
 */
namespace Lantevan.Base
{
    public class IOUtil
    {
        public IOUtil()
        {
        }

        
    }
}
