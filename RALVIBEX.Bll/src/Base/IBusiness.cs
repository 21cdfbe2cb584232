using RALVIBEX.Data;

namespace RALVIBEX.Bll.Base
{
   /// <summary>
   /// BLL标准接口
   /// </summary>
  public interface IBusiness
    {
       /// <summary>
       /// 数据会话对象
       /// </summary>
       IDataSession DataUnit
       {
           // The setter lets a caller hand in an existing session instead of the one created on
           // first use.
           get;
           set;
       }
       /// <summary>
       /// 执行业务逻辑
       /// </summary>
       void RunBusiness();
    }
}
