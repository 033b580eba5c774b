/*
 * Groups the text sets for the parts of the user interface behind one object, so callers reach
 * every string through a single SystemLanguage. The constructor creates seven text objects, one
 * per window or area, each given the same LanguageType. SetLanguageType later switches all seven
 * in turn. For each one it stores the new type and then asks that object to load its matching
 * strings. The seven fields keep pointing at the same objects across a switch.
 */
using System.Windows.Forms;

namespace DrabeZo
{/// <summary>
 /// 不同语言的文本类
 /// </summary>
 public class SystemLanguage
    {
        /// <summary>
        /// Current language of the whole set. SetLanguageType copies it onto each text object's own
        /// m_LanguageType, so after a switch they all agree.
        /// </summary>
        public LanguageType m_LanguageType;
        public MainFrameLanguage m_MainFrameLanguage;
        public AdvSettingDlgLanguage m_AdvSettingDlgLanguage;
        public RecordQueryDlgLanguage m_RecordQueryDlgLanguage;
        public ModifyNoteDlgLanguage m_ModifyNoteDlgLanguage;
        public AboutDlgLanguage m_AboutDlgLanguage;
        public OtherMSGStrLanguage m_OtherMSGStrLanguage;
        public ComThreadLanguage m_ComThreadLanguage;
        public SystemLanguage(LanguageType LanguageTypeParam)
        {
            m_LanguageType = LanguageTypeParam;
            m_MainFrameLanguage = new MainFrameLanguage(LanguageTypeParam);
            m_AdvSettingDlgLanguage = new AdvSettingDlgLanguage(m_LanguageType);
            m_RecordQueryDlgLanguage = new RecordQueryDlgLanguage(m_LanguageType);
            m_ModifyNoteDlgLanguage = new ModifyNoteDlgLanguage(m_LanguageType);
            m_AboutDlgLanguage = new AboutDlgLanguage(m_LanguageType);
            m_OtherMSGStrLanguage = new OtherMSGStrLanguage(m_LanguageType);
            m_ComThreadLanguage = new ComThreadLanguage(m_LanguageType);
       //完成切换默认语言
        }
        /// <summary>
        /// Each part gets the same two steps: store the type, then call its loader. A LanguageType
        /// other than 简体中文 or 英文 still updates every type field but calls no loader, so the text
        /// already loaded stays as it was.
        /// </summary>
        public void SetLanguageType(LanguageType LanguageTypeParam)
        {//设置系统的语言类型 
            m_LanguageType = LanguageTypeParam;
            m_MainFrameLanguage.m_LanguageType = LanguageTypeParam;
            if (LanguageTypeParam == LanguageType.简体中文)
            {
                m_MainFrameLanguage.LoadSimpleChinese();
            }
            else if (LanguageTypeParam == LanguageType.英文)
            {
                m_MainFrameLanguage.LoadEnglish();
            }
            m_AdvSettingDlgLanguage.m_LanguageType = m_LanguageType;
            if (m_LanguageType == LanguageType.简体中文)
            {
                m_AdvSettingDlgLanguage.LoadSimpleChinese();
            }
            else if (m_LanguageType == LanguageType.英文)
            {
                m_AdvSettingDlgLanguage.LoadEnglish();
            }
            m_RecordQueryDlgLanguage.m_LanguageType = m_LanguageType;
            if (m_LanguageType == LanguageType.简体中文)
            {
                m_RecordQueryDlgLanguage.LoadSimpleChinese();
            }
            else if (m_LanguageType == LanguageType.英文)
            {
                m_RecordQueryDlgLanguage.LoadEnglish();
            }
            m_ModifyNoteDlgLanguage.m_LanguageType = m_LanguageType;
            if (m_LanguageType == LanguageType.简体中文)
            {
                m_ModifyNoteDlgLanguage.LoadSimpleChinese();
            }
            else if (m_LanguageType == LanguageType.英文)
            {
                m_ModifyNoteDlgLanguage.LoadEnglish();
            }
            m_AboutDlgLanguage.m_LanguageType = m_LanguageType;
            if (m_LanguageType == LanguageType.简体中文)
            {
                m_AboutDlgLanguage.LoadSimpleChinese();
            }
            else if (m_LanguageType == LanguageType.英文)
            {
                m_AboutDlgLanguage.LoadEnglish();
            }
            m_OtherMSGStrLanguage.m_LanguageType = m_LanguageType;
            if (m_LanguageType == LanguageType.简体中文)
            {
                m_OtherMSGStrLanguage.LoadSimpleChinese();
            }
            else if (m_LanguageType == LanguageType.英文)
            {
                m_OtherMSGStrLanguage.LoadEnglish();
            }
            // Last of the seven parts. A new text object needs a field, a constructor line and
            // another block like this one.
            m_ComThreadLanguage.m_LanguageType = m_LanguageType;
            if (m_LanguageType == LanguageType.简体中文)
            {
                m_ComThreadLanguage.LoadSimpleChinese();
            }
            else if (m_LanguageType == LanguageType.英文)
            {
                m_ComThreadLanguage.LoadEnglish();
            }
            
        }
    }
}
