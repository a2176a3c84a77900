namespace MyEnum
{
    /// <summary>
    /// 是否
    /// </summary>
    public enum MyBoolEnum
    {
        /// <summary>
        /// Starts at 1, so 0 (the default of an unset field) matches no member.
        /// </summary>
        是 = 1,
        否 = 2
    }

    /// <summary>
    /// 错误
    /// </summary>
    public enum MyAlterMessageEnum
    {
        /// <summary>
        /// Only the first value is given. The rest count up from it, so 提交失败 is 13, and inserting a
        /// member shifts every later value.
        /// </summary>
        操作成功 = 1,

        操作失败,

        添加成功,

        添加失败,

        修改成功,

        修改失败,

        删除成功,

        删除失败,

        该值不能为空,

        请选择记录,

        非法操作,

        提交成功,
        
        提交失败
    }
    /// <summary>
    /// 报警状态枚举
    /// </summary>
    public enum MyAlarmStateEnum
    {
        知道了 = 1,
        未确认 = 2
    }
    /// <summary>
    /// 博文状态枚举
    /// </summary>
    public enum MyBlogArticleStateEnum
    {
        草稿 = 1,
        正式 = 2
    }
    /// <summary>
    /// 审核状态枚举
    /// </summary>
    public enum MyCheckStateEnum
    {
        已审核 = 1,
        未审核 = 2
    }
    /// <summary>
    /// 用户状态枚举
    /// </summary>
    public enum MyUserStateEnum
    {
        正常 = 1,
        禁用 = 2
    }


    /// <summary>
    /// 显示的时间差值的格式 枚举
    /// </summary>
    public enum MyDayDiffRetureTypeEnum
    {
        /// <summary>
        /// 显示为天前
        /// </summary>
        ShowDay = 1,
        /// <summary>
        /// 显示为小时前
        /// </summary>
        ShowHour= 2,
        /// <summary>
        /// 默认显示
        /// </summary>
        ShowDefault = 3
    }

    /// <summary>
    /// 文件类型
    /// </summary>
    public enum MyFileTypeEnum
    {
        CommonFile = 1,
        Image = 2
    }




    /// <summary>
    /// 验证码字符所属类型分类枚举
    /// </summary>
    public enum CharType
    {        
        /// <summary>
        /// Starts at 0, unlike the other enums here, so an unset value means Letter.
        /// </summary>
        Letter = 0,
        Number = 1,
        LetterAndNumber = 2,
        All = 3
    }

}
