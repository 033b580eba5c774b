/// <summary>
/// 界面语言。LanguageIndex in the settings stores (int)LanguageType: 0 Chinese, 1 English. The
/// other names are the same two values under the names the files also use.
/// </summary>
public enum LanguageType
{
    SimpleChinese = 0,
    English = 1,
    简体中文 = SimpleChinese,
    Chinese_Simple = SimpleChinese,
    Chinese = SimpleChinese,
    英文 = English
}

/// <summary>
/// 数据库类别: picks the tables Database.CreateDB writes. SQLite falls to its default branch
/// (the login and option tables of the settings database).
/// </summary>
public enum DataSource
{
    RealData,
    MR040RealData,
    ReportSetting,
    NuclideRecord,
    EfficienceCalibrationPcs,
    EfficienceCalibrationNucl,
    SQLite
}

public class Global
{
    /// <summary>
    /// 探测器类型 (the DetectorType column; 0 means no filter in the queries)
    /// </summary>
    public enum ProbeType
    {
        X_ray_Tilt_BaiXiaJiao = 1,
        HengGangCe = 2
    }
}
