/*
 * Empty class with no members and no behavior of its own.
 */
using RALVIBEX.Entitys;
using RALVIBEX.Dal;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

namespace RALVIBEX.Bll
{
    public class Class1
    {
       
    }
}
