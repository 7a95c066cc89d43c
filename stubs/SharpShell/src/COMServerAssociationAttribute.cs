// Stand-in for SharpShell's COMServerAssociationAttribute (the SharpShell library is not served here):
// marks which shell items an extension class is registered for. Registering it with Explorer is Windows' part.
using System;

namespace SharpShell.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class COMServerAssociationAttribute : Attribute
    {
        public COMServerAssociationAttribute(AssociationType associationType, params string[] associations)
        {
            AssociationType = associationType;
            Associations = associations;
        }

        public AssociationType AssociationType { get; }

        public string[] Associations { get; }
    }
}
