/*
 * A list of UserTypeEnum values whose ToString joins each value's text with a trailing space: two
 * values A and B give "A B ", an empty list gives "".
 */
using System.Collections.Generic;
using QuariTo.Utils;
namespace QuariTo.AlbeNix.Archiver
{
    public class UserTypeEnumList : List<UserTypeEnum>
    {
        public override string ToString()
        {
            string tmpString = "";
            for (int i = 0; i < this.Count; i++)
            {
                tmpString += this[i] + " ";
            }
            return tmpString;
        }
    }
}
