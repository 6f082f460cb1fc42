namespace DordaVik.Forms.GetInsuCode
{
    /// <summary>
    /// 检索界面的取数事件：obj[0] 为查询关键字，处理者填好 CodeGetter.dt
    /// </summary>
    public delegate void MyDelegate(object[] obj);
}
