/*
 * Holds one converted detector result record: timestamps, RTC date parts and error flag, gateway
 * and detector IDs, tilt angles, temperature, battery voltage and settings. The constructor calls
 * Reset to fill defaults, and LoadData then overwrites most fields from a ReadDataItem. Reset can
 * clear a reused instance before the next load.
 */
using System;

namespace WatchLoadBinding
{
    /// <summary>
    /// 一个结果数据（转换后的数据，最终正式数据）。
    /// </summary>
    public class DoserateDataItem
    {
        public DateTime m_DateTime;
        public DateTime m_RTCTime;
        public bool m_IsRTCFormatError;
        /// <summary>
        /// Integer copy of m_IsRTCFormatError, always 1 or 0. Both Reset and LoadData set it
        /// together with the bool so the two stay in step.
        /// </summary>
        public int m_IsRTCFormatError_Int;
        public int m_RTCTimeYear;
        public int m_RTCTimeMonth;
        public int m_RTCTimeDay;
        public int m_RTCTimeHour;
        public int m_RTCTimeMinute; 
        public int m_RTCTimeSecond; 
        public int m_GateWayID;
        public int m_DetectorID;
        public int m_DetectorType;
        public float m_AngleX_Float; 
        public float m_AngleY_Float; 
        public float m_Temperature_Float; 
        public float m_BatteryVoltage_Float;
        public int m_VoltageFlag_Int;
        public int m_AbsolutelyAngle_Int;
        public int m_DeviceAdress_Int;
        public int m_WorkMode_Int;
        public int m_SampleInterval_Int; 
        public int m_SleepTimeOut_Int;   
        /// <summary>
        /// LoadData never sets these three strings, so they keep their previous values (empty after
        /// Reset).
        /// </summary>
        public string m_Imagefullpath; 
        public string m_Note;         
        public string m_Remark; 

        /// <summary>
        /// 构造函数，初始化变量
        /// </summary>
        public DoserateDataItem()
        {
            // Reset fills every field here, so a new object starts from the defaults below rather
            // than the zero and null values of the types.
            this.Reset();
        }

        /// <summary>
        /// 初始化，恢复变量到初始状态
        /// </summary>
        public void Reset()
        {
            this.m_DateTime = DateTime.Now;
            this.m_RTCTime = DateTime.Now;
            this.m_IsRTCFormatError = false;
            this.m_IsRTCFormatError_Int = 0;
            // Year, month and day start at 1, which gives a valid date part (year 1, January 1)
            // before any load.
            this.m_RTCTimeYear = 1;
            this.m_RTCTimeMonth = 1;
            this.m_RTCTimeDay = 1;
            this.m_RTCTimeHour = 0;
            this.m_RTCTimeMinute = 0; 
            this.m_RTCTimeSecond = 0; 
            this.m_GateWayID = 0;
            this.m_DetectorID = 0;
            this.m_DetectorType = 0;
            this.m_AngleX_Float = 0.0F; 
            this.m_AngleY_Float = 0.0F; 
            this.m_Temperature_Float = 0.0F; 
            this.m_BatteryVoltage_Float = 0.0F;
            // Neither default is zero. LoadData overwrites both.
            this.m_VoltageFlag_Int = 0x49;
            this.m_AbsolutelyAngle_Int = 0xFF;
            this.m_DeviceAdress_Int = 1;
            this.m_WorkMode_Int = 0;
            this.m_SampleInterval_Int = 60; 
            this.m_SleepTimeOut_Int = 60;   
            this.m_Imagefullpath = ""; 
            this.m_Note = "";         
            this.m_Remark = ""; 
        }

        //加载数据。
        public void LoadData(ReadDataItem item)
        {
            // The item must not be null, or the first access throws. Reset is not called first, so
            // fields not copied here keep their old values.
            this.m_DetectorType = item.m_DetectorType;
            this.m_DateTime = item.m_Time;
            this.m_RTCTime = item.m_RTCTime;
            this.m_IsRTCFormatError = item.m_IsRTCFormatError;
            // The bool becomes an int: true gives 1, false gives 0.
            this.m_IsRTCFormatError_Int = item.m_IsRTCFormatError ? 1 : 0;
            this.m_RTCTimeYear = item.m_RTCTimeYear;
            this.m_RTCTimeMonth = item.m_RTCTimeMonth; 
            this.m_RTCTimeDay = item.m_RTCTimeDay;
            this.m_RTCTimeHour = item.m_RTCTimeHour; 
            this.m_RTCTimeMinute = item.m_RTCTimeMinute;
            this.m_RTCTimeSecond = item.m_RTCTimeSecond;
            this.m_AngleX_Float = item.m_AngleX_Float; 
            this.m_AngleY_Float = item.m_AngleY_Float; 
            this.m_Temperature_Float = item.m_Temperature_Float; 
            this.m_BatteryVoltage_Float = item.m_BatteryVoltage_Float;
            this.m_VoltageFlag_Int = item.m_VoltageFlag_Int;
            this.m_AbsolutelyAngle_Int = item.m_AbsolutelyAngle_Int;
            this.m_DeviceAdress_Int = item.m_DeviceAdress_Int;
            this.m_WorkMode_Int = item.m_WorkMode_Int;
            // The source fields have different names here: m_SampleIntervalTime and
            // m_SleepTimeOutTime.
            this.m_SampleInterval_Int = item.m_SampleIntervalTime; 
            this.m_SleepTimeOut_Int = item.m_SleepTimeOutTime;
            this.m_GateWayID = item.m_GateWayID;
            this.m_DetectorID = item.m_DetectorID;
        }
    }
}
