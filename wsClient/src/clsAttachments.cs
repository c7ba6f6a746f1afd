/*
 * Holds an author, department and job type value plus five numbered user fields, all untyped
 * objects that SetData sets together and that are read back through the properties and Userfield.
 * Every field is null until SetData is called.
 */
using System;
using System.Security.Cryptography;

namespace DrabeTia.Client
{
    [Serializable()]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class clsAttachments
    {
        object[] userfields;
        object authorId;
        object deptId;
        object jobtypeId;

        public object AuthorId { get { return authorId; } }
        public object DeptId { get { return deptId; } }
        public object JobtypeId { get { return jobtypeId; } }

        public clsAttachments()
        {
            userfields = new object[5];
        }

        /// <summary>
        /// Takes a 1-based number, so 1 returns the first user field given to SetData and 5 the
        /// last; the argument must be a boxed int from 1 to 5, or the cast or the array access
        /// throws.
        /// </summary>
        public object Userfield(object lngUserfield)
        {
            int i = (int)lngUserfield;
            return userfields[i - 1];
        }

        public void SetData(object authorId, object deptId, object jobtypeId, object userfield1, object userfield2, object userfield3, object userfield4, object userfield5)
        {
            this.authorId = authorId;
            this.deptId = deptId;
            this.jobtypeId = jobtypeId;

            userfields[0] = userfield1;
            userfields[1] = userfield2;
            userfields[2] = userfield3;
            userfields[3] = userfield4;
            userfields[4] = userfield5;
        }
    }
}
