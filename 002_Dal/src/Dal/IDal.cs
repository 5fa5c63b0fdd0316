using System.Collections.Generic;

namespace Dal
{
    /// <summary>
    /// 数据存储统一接口
    /// 为此工程websocket 持久化数据服务
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public  interface IDal<T>
    {
        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns></returns>
        IEnumerable<T> GetList();

        /// <summary>
        /// 根据id 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        T GetModel(int id);
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        int Insert(T t);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        bool Update(T t);
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        bool Delete(T t);

        /// <summary>
        /// 清除所有
        /// </summary>
        void DeleteAll();
    }
}
