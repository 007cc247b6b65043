/*
 * Declares an empty public class whose only member is a parameterless constructor.
 */
using System.Windows.Forms;

namespace PayM
{
    public class Class1
    {
        public Class1()
        { }
    }
}
