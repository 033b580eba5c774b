/*
 * Tracks detector health, keeps a bounded history of readings, and builds and decodes fixed-length
 * command frames for serial devices. DetectorStatusItem counts offline, busy and no-data events
 * and switches to an abnormal status type once a count reaches 24. ReadDataItem's static builders
 * lay out an address byte, a function byte and payload bytes, then append a CRC-16 from CRCCheck,
 * low byte first. Received register arrays go through UpdateDataForSensor or
 * UpdateDataForSensorData, which fill the raw fields and then call LoadCaculateData to derive
 * floats, intervals and the RTC timestamp. CachedDataItemList holds a capped history of
 * CachedDataItem records.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Three saturating event counters plus a status code: 0 while normal, and 1, 2 or 3 for whichever
/// of the offline, busy or no-data counters last reached 24. The code does not return to 0 on its
/// own; within this class, only the constructor, ResetAll or ResetDetectorStatusType set it back.
/// </summary>
public class DetectorStatusItem
{
	public int m_Status_Offline_Count;
	public int m_Status_Busy_Count;
	public int m_Status_NoneData_Count;
	public int m_DetectorStatusType;
	public bool m_IsDetectorStatusNormal;

	public DetectorStatusItem()
	{
		m_Status_Offline_Count = 0;
		m_Status_Busy_Count = 0;
		m_Status_NoneData_Count = 0;
		m_DetectorStatusType = 0;
		m_IsDetectorStatusNormal = true;
	}
	public void ResetAll()
	{
		m_Status_Offline_Count = 0;
		m_Status_Busy_Count = 0;
		m_Status_NoneData_Count = 0;
		m_DetectorStatusType = 0;
		m_IsDetectorStatusNormal = true;
	}

	/// <summary>
	/// Clears only the counter; a status type already set by reaching 24 stays until
	/// ResetDetectorStatusType or ResetAll.
	/// </summary>
	public void ResetOfflineCount()
	{
		m_Status_Offline_Count = 0;
	}

	public void ResetBusyCount()
	{
		m_Status_Busy_Count = 0;
	}

	public void ResetNoneDataCount()
	{
		m_Status_NoneData_Count = 0;
	}

	public void ResetDetectorStatusType()
	{
		m_DetectorStatusType = 0;
        m_IsDetectorStatusNormal = true;
	}

	/// <summary>
	/// Counts one offline event; at 24 it sets status type 1 and abnormal. E.g. 23 becomes 24 and
	/// sets the type; a later call computes 25, which is clamped back to 24. Each further call
	/// therefore re-asserts type 1, which can overwrite a type 2 or 3 set by another counter.
	/// </summary>
	public void OfflineCount_Add()
	{
		int ReadCount_new =  m_Status_Offline_Count + 1;
        m_Status_Offline_Count = ReadCount_new;
        if (ReadCount_new >= 24)
		{
			m_DetectorStatusType = 1;
			m_IsDetectorStatusNormal = false;
			int ReadCount_temp;
			// The counter is written back as at most 24, so repeated events never let it grow or
			// overflow.
			if(ReadCount_new > 24)
			{
				ReadCount_temp = 24;
			}
			else
			{
				ReadCount_temp = ReadCount_new;
			}
			m_Status_Offline_Count = ReadCount_temp;
		}
	}

	/// <summary>
	/// Same scheme as OfflineCount_Add, with status type 2.
	/// </summary>
	public void BusyCount_Add()
	{
		int ReadCount_new =  m_Status_Busy_Count + 1;
        m_Status_Busy_Count = ReadCount_new;
        if (ReadCount_new >= 24)
		{
			m_DetectorStatusType = 2;
			m_IsDetectorStatusNormal = false;
			int ReadCount_temp;
			if(ReadCount_new > 24)
			{
				ReadCount_temp = 24;
			}
			else
			{
				ReadCount_temp = ReadCount_new;
			}
			m_Status_Busy_Count = ReadCount_temp;
		}
	}

	/// <summary>
	/// Same scheme as OfflineCount_Add, with status type 3.
	/// </summary>
	public void NoneDataCount_Add()
	{
		int ReadCount_new =  m_Status_NoneData_Count + 1;
        m_Status_NoneData_Count = ReadCount_new;
        if (ReadCount_new >= 24)
		{
			m_DetectorStatusType = 3;
			m_IsDetectorStatusNormal = false;
			int ReadCount_temp;
			if(ReadCount_new > 24)
			{
				ReadCount_temp = 24;
			}
			else
			{
				ReadCount_temp = ReadCount_new;
			}
			m_Status_NoneData_Count = ReadCount_temp;
		}
	}

	public int GetDetectorStatusType()
	{
		return m_DetectorStatusType;
	}

	public Boolean IsDetectorStatusNormal()
	{
		return m_IsDetectorStatusNormal;
	}
}

/// <summary>
/// Snapshot of one reading, holding decoded floats and raw register words. The constructor stamps
/// both times with the current local time and fills preset register values; the split RTC fields
/// start at year 1, month 1, day 1, midnight.
/// </summary>
public class CachedDataItem
{
	public int m_DetectorType;
	public DateTime m_DateTime;
	public DateTime m_RTCTime;
	public float m_AngleX_Float;
	public float m_AngleY_Float;
	public float m_Temperature_Float;
	public float m_BatteryVoltage_Float;
	public int m_VoltageFlag_Int;
	public UInt16 m_RTCTimeHigh_Int;
	public UInt16 m_RTCTimeMiddle_Int;
	public UInt16 m_RTCTimeLow_Int;
	public int m_AbsolutelyAngle_Int;
	public int m_DeviceAdress_Int;
	public int m_WorkMode_Int;
	public int m_SampleInterval_Int;
	public int m_SleepTimeOut_Int;

    public int m_GateWayID;
    public int m_DetectorID;

	public Boolean m_IsRTCFormatError;
	public int m_RTCTimeYear;
	public int m_RTCTimeMonth;
	public int m_RTCTimeDay;
	public int m_RTCTimeHour;
	public int m_RTCTimeMinute;
	public int m_RTCTimeSecond;

	public CachedDataItem()
	{
		m_DetectorType = 0;
		m_DateTime = System.DateTime.Now;
		m_RTCTime = System.DateTime.Now;
		m_AngleX_Float = 0F;
		m_AngleY_Float = 0F;
		m_Temperature_Float = 0F;
		m_BatteryVoltage_Float = 0F;
		m_VoltageFlag_Int = 0x49;
		m_RTCTimeHigh_Int = 4356;
		m_RTCTimeMiddle_Int = 4106;
        m_RTCTimeLow_Int = 15104;
        m_AbsolutelyAngle_Int = 0xFF;
		m_DeviceAdress_Int = 1;
		m_WorkMode_Int = 0;
		m_SampleInterval_Int = 60;
		m_SleepTimeOut_Int = 60;
        m_GateWayID = 0;
        m_DetectorID = 0;

		m_IsRTCFormatError = false;
		m_RTCTimeYear = 1;
		m_RTCTimeMonth = 1;
		m_RTCTimeDay = 1;
		m_RTCTimeHour = 0;
		m_RTCTimeMinute = 0;
		m_RTCTimeSecond = 0;
	}
}

/// <summary>
/// Bounded first-in, first-out history, 60 items by default, with the oldest entry at index 0.
/// </summary>
public class CachedDataItemList
{
	public int m_CacheDataCount;
	public List<CachedDataItem> m_CachedDataItemList;

	public CachedDataItemList()
	{
		m_CacheDataCount = 60;
		m_CachedDataItemList = new List<CachedDataItem>();
	}

	/// <summary>
	/// Appends, then drops the oldest entry once the count exceeds the cap: with a cap of 60, the
	/// 61st push removes index 0 and leaves 60. Only one item goes per call, so after
	/// SetCacheDataCount lowers the cap, a push leaves the list at its current size instead of
	/// trimming it; ClearData empties it.
	/// </summary>
	public void PushData(CachedDataItem item)
	{
		m_CachedDataItemList.Add(item);

		if(m_CachedDataItemList.Count > m_CacheDataCount)
		{
			m_CachedDataItemList.RemoveAt(0);
		}
	}

	public void ClearData()
	{
		m_CachedDataItemList.Clear();
	}

	/// <summary>
	/// No range check: with 0 or less, a push onto an empty list removes the item at once and
	/// leaves it empty.
	/// </summary>
	public void SetCacheDataCount(int value)
	{
		m_CacheDataCount = value;
	}

	public int GetCacheDataCount()
	{
		return m_CacheDataCount;
	}

	public int GetTotalCount()
	{
		return m_CachedDataItemList.Count;
	}
}

public partial class ReadDataItem
{
	/// <summary>
	/// Set true only when a decode call got at least 17 values, or through SetReceiveNewDataFlag;
	/// the constructor and the short-input path leave it false.
	/// </summary>
	public bool ReceiveNewDataFlag;

	public int m_GateWayID;
	public int m_DetectorID;
    public int  m_DetectorType;
	public UInt16 m_Order;          // 命令序号

	public DateTime m_Time;         //读取时间
	public DateTime m_RTCTime;      //RTC时间

    /// <summary>
    /// Raw 32-bit words as received; LoadCaculateData decodes them into the matching float fields
    /// through ConvertInt32ToFloat.
    /// </summary>
    public UInt32 m_AngleX_Int;
    public UInt32 m_AngleY_Int;
    public UInt32 m_Temperature_Int;
    public UInt32 m_BatteryVoltage_Int;

    /// <summary>
    /// Single 16-bit registers as received; the three RTC words feed GetRTCTimeNew, and the
    /// interval and timeout words feed m_SampleIntervalTime and m_SleepTimeOutTime.
    /// </summary>
    public UInt16 m_VoltageFlag_Int;
    public UInt16 m_RTCTimeHigh_Int;
    public UInt16 m_RTCTimeMiddle_Int;
    public UInt16 m_RTCTimeLow_Int;
    public UInt16 m_AbsolutelyAngle_Int;
    public UInt16 m_DeviceAdress_Int;
    public UInt16 m_WorkMode_Int;
    public UInt16 m_SampleInterval_Int;
    public UInt16 m_SleepTimeOut_Int;

    public float m_AngleX_Float;
    public float m_AngleY_Float;
    public float m_Temperature_Float;
    public float m_BatteryVoltage_Float;

	public int m_SampleIntervalTime;
	public int m_SleepTimeOutTime;

    public Boolean m_IsRTCFormatError;
    /// <summary>
    /// Split RTC fields written by GetRTCTimeNew; the defaults equal the components of
    /// DateTime.MinValue.
    /// </summary>
    public int m_RTCTimeYear;
    public int m_RTCTimeMonth;
    public int m_RTCTimeDay;
    public int m_RTCTimeHour;
    public int m_RTCTimeMinute;
    public int m_RTCTimeSecond;

	public ReadDataItem()
	{
		ReceiveNewDataFlag = false;

		m_Order = 0;
		m_Time = System.DateTime.Now;
        m_RTCTime = System.DateTime.Now;

		m_AngleX_Int = 0;
		m_AngleY_Int = 0;
		m_Temperature_Int = 0;
		m_BatteryVoltage_Int = 0;
		m_VoltageFlag_Int = 0;
		m_RTCTimeHigh_Int = 0;
		m_RTCTimeMiddle_Int = 0;
		m_RTCTimeLow_Int = 0;
		m_AbsolutelyAngle_Int = 0;
		m_DeviceAdress_Int = 0;
		m_WorkMode_Int = 0;
		m_SampleInterval_Int = 0;
		m_SleepTimeOut_Int = 0;

		m_AngleX_Float = Convert.ToSingle(0.0);
		m_AngleY_Float = Convert.ToSingle(0.0);
		m_Temperature_Float = Convert.ToSingle(0.0);
		m_BatteryVoltage_Float = Convert.ToSingle(0.0);

		m_SampleIntervalTime = 0;
		m_SleepTimeOutTime = 0;

        m_GateWayID = 0;
        m_DetectorID = 0;
        m_DetectorType = 0;

        m_IsRTCFormatError = false;
        m_RTCTimeYear = 1;
        m_RTCTimeMonth = 1;
        m_RTCTimeDay = 1;
        m_RTCTimeHour = 0;
        m_RTCTimeMinute = 0;
        m_RTCTimeSecond = 0;
	}

	/// <summary>
	/// Bitwise reflected CRC-16 with polynomial 0xA001, the Modbus CRC when seeded with 0xFFFF, as
	/// every caller here does. Each byte is XORed into the low end, then eight shift steps XOR in
	/// the polynomial whenever the bit shifted out is 1. Passing an earlier result as the seed
	/// continues the CRC over another buffer. length is a byte, so at most 255 bytes are covered,
	/// and sentdata must hold at least length bytes or indexing throws.
	/// </summary>
	public static UInt16 CRCCheck(byte length,byte[] sentdata,UInt16 CRCData)
	{
		byte i;
		byte j;
		for(i=0;i<length;i++)
		{
			CRCData ^= sentdata[i];
			for(j=0;j<8;j++)
			{
				if((CRCData & 0x0001) != 0)
				{
					CRCData >>= 1;
					CRCData ^= 0xa001;
				}
				else
					CRCData >>= 1;
			}
		}
		return CRCData;
	}

	/// <summary>
	/// Builds an 8-byte request: the device address cut to one byte (300 becomes 44), a function
	/// byte and four fixed payload bytes. The constants first written at bytes 6 and 7 are always
	/// overwritten by the CRC.
	/// </summary>
	public static byte[] QueryDoserate(int DeviceAddress)
	{
		byte i;
		Int32 sendcrc;
		byte[] CD = new byte[8];
		CD[0] = (byte)DeviceAddress;
		CD[1] = 0x03;
		CD[2] = 0x00;
		CD[3] = 0x80;
		CD[4] = 0xFA;
		CD[5] = 0x00;
		CD[6] = 0x06;
		CD[7] = 0x82;

        // Only the first six bytes are checksummed, so the CRC never covers its own slot.
        byte[] databufcrc = new byte[6];
		for (i = 0;i < 6;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(6,databufcrc, 0xFFFF);
		CD[6] = (byte)sendcrc;
		CD[7] = (byte)(sendcrc >> 8);

		return CD;
	}

	/// <summary>
	/// Same 8-byte layout, sent to the old address with the new address in byte 5; either address
	/// keeps only its low 8 bits.
	/// </summary>
	public static byte[] ModifyAddress(int OldDeviceAddress, int NewDeviceAddress)
	{
		byte i;
		Int32 sendcrc;
		byte[] CD = new byte[8];

		CD[0] = (byte)OldDeviceAddress;
		CD[1] = 0x10;
		CD[2] = 0x00;
		CD[3] = 0x00;
		CD[4] = 0x00;
		CD[5] = (byte)(NewDeviceAddress);
		CD[6] = 0x06;
		CD[7] = 0x82;

		byte[] databufcrc = new byte[6];
		for (i = 0;i < 6;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(6,databufcrc, 0xFFFF);
		CD[6] = (byte)sendcrc;
		CD[7] = (byte)(sendcrc >> 8);

		return CD;
	}

	/// <summary>
	/// Sends the threshold as a count of hundredths in bytes 4 and 5, high byte first: 1.5 gives
	/// 150, so 0x00 and 0x96. The Int32 cast truncates toward zero, so 1.234 sends 123, and 655.36
	/// or more loses its upper bits, e.g. 65536 sends 0x00 0x00.
	/// </summary>
	public static byte[] ModifyThreshold(int DeviceAddress, float Threshold)
	{
		byte i;
		Int32 sendcrc;
		byte[] CD = new byte[8];

		CD[0] = (byte)DeviceAddress;
		CD[1] = 0x10;
		CD[2] = 0x00;
		CD[3] = 0x02;
		double TempData = Threshold * 100.0;
		CD[4] = (byte)((Int32)TempData >> 8);
		CD[5] = (byte)((Int32)TempData & 0x00FF);
		CD[6] = 0x06;
		CD[7] = 0x82;

		byte[] databufcrc = new byte[6];
		for (i = 0;i < 6;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(6,databufcrc, 0xFFFF);
		CD[6] = (byte)sendcrc;
		CD[7] = (byte)(sendcrc >> 8);

		return CD;
	}

	/// <summary>
	/// Fixed request in which only the address byte varies; CRC layout as in QueryDoserate.
	/// </summary>
	public static byte[] QueryThreshold(int DeviceAddress)
	{
		byte i;
		Int32 sendcrc;
		byte[] CD = new byte[8];

		CD[0] = (byte)DeviceAddress;
		CD[1] = 0x04;
		CD[2] = 0x02;
		CD[3] = 0x00;
		CD[4] = 0x00;
		CD[5] = 0x01;
		CD[6] = 0x06;
		CD[7] = 0x82;

		byte[] databufcrc = new byte[6];
		for (i = 0;i < 6;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(6,databufcrc, 0xFFFF);
		CD[6] = (byte)sendcrc;
		CD[7] = (byte)(sendcrc >> 8);

		return CD;
	}

    /// <summary>
    /// Decodes at least 17 register values: entries 0 to 7 form four 32-bit readings and entries 8
    /// to 16 are single registers. Shorter input returns a default item with ReceiveNewDataFlag
    /// false and no decoding. Entries past 16 are ignored, and a null array throws at the Length
    /// check.
    /// </summary>
    public static ReadDataItem UpdateDataForSensor(short[] ReceiveDataItem)
    {
        ReadDataItem item = new ReadDataItem();

        if (ReceiveDataItem.Length < 17)
        {
            item.ReceiveNewDataFlag = false;
            return item;
        }

        item.m_Order = (UInt16)(ReceiveDataItem[1]);

        UInt32 temp;

        // Each 32-bit reading is two registers with the high word first, e.g. registers 0x0012 and
        // 0x3456 give 0x00123456. The low word is taken unsigned, so 0x9000 stays 0x9000.
        temp = ((UInt32)(ReceiveDataItem[0])) << 16;
        item.m_AngleX_Int = (UInt32)(UInt16)(ReceiveDataItem[1]) | temp;

        // The high register is cast straight from short, so a negative value sign-extends; the
        // shift by 16 pushes the extra bits out, e.g. 0xFFFF becomes 0xFFFF0000.
        temp = ((UInt32)(ReceiveDataItem[2])) << 16;
        item.m_AngleY_Int = (UInt32)(UInt16)(ReceiveDataItem[3]) | temp;

        temp = ((UInt32)(ReceiveDataItem[4])) << 16;
        item.m_Temperature_Int = (UInt32)(UInt16)(ReceiveDataItem[5]) | temp;

        temp = ((UInt32)(ReceiveDataItem[6])) << 16;
        item.m_BatteryVoltage_Int = (UInt32)(UInt16)(ReceiveDataItem[7]) | temp;

        item.m_VoltageFlag_Int = (UInt16)(ReceiveDataItem[8]);

        item.m_RTCTimeHigh_Int = (UInt16)(ReceiveDataItem[9]);
        item.m_RTCTimeMiddle_Int = (UInt16)(ReceiveDataItem[10]);
        item.m_RTCTimeLow_Int = (UInt16)(ReceiveDataItem[11]);
        item.m_AbsolutelyAngle_Int = (UInt16)(ReceiveDataItem[12]);
        item.m_DeviceAdress_Int = (UInt16)(ReceiveDataItem[13]);
        item.m_WorkMode_Int = (UInt16)(ReceiveDataItem[14]);
        item.m_SampleInterval_Int = (UInt16)(ReceiveDataItem[15]);
        item.m_SleepTimeOut_Int = (UInt16)(ReceiveDataItem[16]);

        item.ReceiveNewDataFlag = true;

        // Runs last because it reads every raw field filled above.
        LoadCaculateData(item);

        return item;
    }

    /// <summary>
    /// Byte-array variant with the same 17-entry layout. Each reading pairs two bytes, high first,
    /// so 0x12 and 0x34 give 0x1234, and the upper 16 bits stay zero. Through ConvertInt32ToFloat
    /// that word decodes to 0.18 + 0.0052 = 0.1852. Each single register takes one byte, 0 to 255.
    /// </summary>
    public static ReadDataItem UpdateDataForSensorData(byte[] ReceiveDataItem)
    {
        ReadDataItem item = new ReadDataItem();

        if (ReceiveDataItem.Length < 17)
        {
            item.ReceiveNewDataFlag = false;
            return item;
        }

        item.m_Order = (UInt16)(ReceiveDataItem[1]);

        UInt32 temp;

        temp = ((UInt32)(ReceiveDataItem[0])) << 8;
        item.m_AngleX_Int = (UInt32)(ReceiveDataItem[1]) | temp;

        temp = ((UInt32)(ReceiveDataItem[2])) << 8;
        item.m_AngleY_Int = (UInt32)(ReceiveDataItem[3]) | temp;

        temp = ((UInt32)(ReceiveDataItem[4])) << 8;
        item.m_Temperature_Int = (UInt32)(ReceiveDataItem[5]) | temp;

        temp = ((UInt32)(ReceiveDataItem[6])) << 8;
        item.m_BatteryVoltage_Int = (UInt32)(ReceiveDataItem[7]) | temp;

        item.m_VoltageFlag_Int = (UInt16)(ReceiveDataItem[8]);

        item.m_RTCTimeHigh_Int = (UInt16)(ReceiveDataItem[9]);
        item.m_RTCTimeMiddle_Int = (UInt16)(ReceiveDataItem[10]);
        item.m_RTCTimeLow_Int = (UInt16)(ReceiveDataItem[11]);
        item.m_AbsolutelyAngle_Int = (UInt16)(ReceiveDataItem[12]);
        item.m_DeviceAdress_Int = (UInt16)(ReceiveDataItem[13]);
        item.m_WorkMode_Int = (UInt16)(ReceiveDataItem[14]);
        item.m_SampleInterval_Int = (UInt16)(ReceiveDataItem[15]);
        item.m_SleepTimeOut_Int = (UInt16)(ReceiveDataItem[16]);

        item.ReceiveNewDataFlag = true;

        LoadCaculateData(item);

        return item;
    }

    /// <summary>
    /// Sensor-record request with the device ID cut to one byte; CRC layout as in QueryDoserate.
    /// </summary>
    public static byte[] QuerySensorData(int DeviceID)
    {
        byte i;
        Int32 sendcrc;
        byte[] CD = new byte[8];
        CD[0] = (byte)DeviceID;
        CD[1] = 0x03;
        CD[2] = 0x00;
        CD[3] = 0x00;
        CD[4] = 0x00;
        CD[5] = 0x11;
        CD[6] = 0x30;
        CD[7] = 0x09;

        byte[] databufcrc = new byte[6];
        for (i = 0; i < 6; i++)
        {
            databufcrc[i] = CD[i];
        }
        sendcrc = CRCCheck(6, databufcrc, 0xFFFF);
        CD[6] = (byte)sendcrc;
        CD[7] = (byte)(sendcrc >> 8);

        return CD;
    }


    /// <summary>
    /// Fills every derived field from raw fields already set: angles and temperature decode as
    /// signed, battery voltage as unsigned, m_Time takes the current local time, and the RTC words
    /// go to GetRTCTimeNew, which also writes the split RTC fields.
    /// </summary>
    public static void LoadCaculateData(ReadDataItem item)
    {
        item.m_AngleX_Float = ConvertInt32ToFloat((Int32)item.m_AngleX_Int, true);
        item.m_AngleY_Float = ConvertInt32ToFloat((Int32)item.m_AngleY_Int, true);
        item.m_Temperature_Float = ConvertInt32ToFloat((Int32)item.m_Temperature_Int, true);
        item.m_BatteryVoltage_Float = ConvertInt32ToFloat((Int32)item.m_BatteryVoltage_Int, false);
        item.m_Time = System.DateTime.Now;
        item.m_RTCTime = GetRTCTimeNew(item, (Int32)item.m_RTCTimeHigh_Int, (Int32)item.m_RTCTimeMiddle_Int, (Int32)item.m_RTCTimeLow_Int);

        Int32 Temp;
        // The nibble steps rebuild the register value unchanged. E.g. 0x013C: b1 = 0xC and b2 =
        // 0x3 give i1 = 60, and b21 = 0x01 gives i2 = 1, so 1 * 256 + 60 = 316, which is 0x013C.
        Temp = item.m_SampleInterval_Int;
        byte b1 = (byte)(Temp & 0x0F);
        Temp >>= 4;
        byte b2 = (byte)(Temp & 0x0F);
        byte b21 = (byte)(Temp >> 4);
        Int32 i1 = b2 * 16 + b1;
        Temp >>= 4;
        Int32 i2 = (b21 >> 4) * 16 + (b21 & 0x0F);
        item.m_SampleIntervalTime = i2 * 256 + i1;

        // Same reconstruction for the sleep timeout register.
        Temp = item.m_SleepTimeOut_Int;
        byte s1 = (byte)(Temp & 0x0F);
        Temp >>= 4;
        byte s2 = (byte)(Temp & 0x0F);
        byte s21 = (byte)(Temp >> 4);
        Int32 j1 = s2 * 16 + s1;
        Temp >>= 4;
        Int32 j2 = (s21 >> 4) * 16 + (s21 & 0x0F);
        item.m_SleepTimeOutTime = j2 * 256 + j1;

        // GetRTCTimeNew always adds 2000 to the year, so a valid decode cannot reach year 1. Only
        // its DateTime.MinValue result matches here.
        if (item.m_RTCTime.Year == 1 && item.m_RTCTime.Month == 1 && item.m_RTCTime.Day == 1 && item.m_RTCTime.Hour == 0 && item.m_RTCTime.Minute == 0 && item.m_RTCTime.Second == 0)
        {
            item.m_IsRTCFormatError = true;
        }
    }

	/// <summary>
	/// Reads the word byte by byte as a scaled decimal: byte 0 counts ten-thousandths, byte 1
	/// hundredths and byte 2 units. Each byte is rebuilt from its two nibbles as a plain binary
	/// value, not as BCD. Signed data adds the low nibble of byte 3 as hundreds and negates when
	/// the high nibble is non-zero; unsigned data adds all of byte 3 as hundreds.
	/// </summary>
	public static float ConvertInt32ToFloat(Int32 IntValue, Boolean IsSignedData)
	{
        float f1;
		byte c1 = (byte)(IntValue & 0x0F);
		IntValue >>= 4;
		// Byte 0 over 10000: 0x56 is 86, giving 0.0086.
		f1 = Convert.ToSingle((IntValue & 0x0f) * 16 + c1) / 10000;
		IntValue >>= 4;

		byte c2 = (byte)(IntValue & 0x0F);
		IntValue >>= 4;
		// Byte 1 over 100: 0x34 is 52, adding 0.52.
		f1 = (float)(Convert.ToSingle((IntValue & 0x0f) * 16 + c2) / 100.0 + f1);
		IntValue >>= 4;

		byte c3 = (byte)(IntValue & 0x0F);
		IntValue >>= 4;
		// Byte 2 as whole units: 0x12 is 18, so 0x00123456 has reached 18.5286.
		f1 += Convert.ToSingle((IntValue & 0x0f) * 16 + c3);

        // Signed example: 0x10123456 adds 0 hundreds from the low nibble of byte 3, and the high
        // nibble 1 makes the result -18.5286. Only a zero nibble counts as positive.
        if (IsSignedData == true)
        {
            IntValue >>= 4;
            f1 += Convert.ToSingle((IntValue & 0x0f) * 100);
            // The mask keeps bits 28 to 31, so the arithmetic shift of a negative Int32 still
            // yields a non-zero nibble and a negative result.
            int Sign = (IntValue >> 4) & 0x0f;
            float Flt;
            if (Sign == 0x00)
            {
                Flt = f1;
            }
            else
            {
                Flt = f1 * (-1);
            }
            f1 = Flt;
        }
        else
        {
            // Unsigned example: 0x01020304 gives 1 * 100 + 2 + 0.03 + 0.0004 = 102.0304. Byte 3
            // can reach 255, so results go up to about 25757.58.
            IntValue >>= 4;
            f1 += Convert.ToSingle((((IntValue >> 4) & 0x0f) * 16 + (IntValue & 0x0f)) * 100);
        }

		return f1;
	}

	/// <summary>
	/// Rebuilds the low 16 bits from nibbles: 0x1234 gives i1 = 0x34 = 52 and i2 = 0x12 = 18, so 18
	/// * 256 + 52 = 4660, the input itself. Bits above 15 are dropped.
	/// </summary>
	public static int ConvertInt16ToInt(Int32 IntValue)
	{
		byte b1 = (byte)(IntValue & 0x0F);
		IntValue >>= 4;
		Int32 i1 = (IntValue & 0x0f) * 16 + b1;
		IntValue >>= 4;

		Int32 i2 = ((IntValue >> 4) & 0x0f) * 16 + (IntValue & 0x0f);

		return i2 * 256 + i1;
	}

	/// <summary>
	/// Takes each field from one register byte: month from the low and year from the high byte of
	/// the first value, hour and day from the second, and second and minute from the third. The
	/// year gets no offset, so a high byte of 0x18 gives year 24. An out-of-range field, year 0
	/// included, makes the DateTime constructor throw ArgumentOutOfRangeException rather than
	/// return a marker value.
	/// </summary>
	public static DateTime GetRTCTime(Int32 IntValue1, Int32 IntValue2, Int32 IntValue3)
	{
		byte b1 = (byte)(IntValue1 & 0x0F);
		IntValue1 >>= 4;
		int Date_Month = (IntValue1 & 0x0f) * 16 + b1;
		IntValue1 >>= 4;
		int Date_Year = ((IntValue1 >> 4) & 0x0f) * 16 + (IntValue1 & 0x0f);

		byte b3 = (byte)(IntValue2 & 0x0F);
		IntValue2 >>= 4;
		byte b4 = (byte)(IntValue2 & 0x0F);
		int Date_Hours = b4 * 16 + b3;
		// After the earlier 4-bit shift, these nibbles are the original bits 8 to 15, the high
		// byte.
		int Date_Day = ((IntValue2 >> 8) & 0x0f) * 16 + ((IntValue2 >> 4) & 0x0f);

		byte b5 = (byte)(IntValue3 & 0x0F);
		IntValue3 >>= 4;
		byte b6 = (byte)(IntValue3 & 0x0F);
		int Date_Seconds = b6 * 16 + b5;
		int Date_Minutes = ((IntValue3 >> 8) & 0x0f) * 16 + ((IntValue3 >> 4) & 0x0f);

		return new DateTime(Date_Year, Date_Month, Date_Day, Date_Hours, Date_Minutes, Date_Seconds);
	}

	/// <summary>
	/// Decodes the three RTC registers byte by byte: year (2000 + value) and month from the first,
	/// day and hour from the second, minute and second from the third. Each field is kept in the
	/// item; fields that make no valid date give the DateTime minimum, which LoadCaculateData flags.
	/// </summary>
	public static DateTime GetRTCTimeNew(ReadDataItem item, Int32 IntValue1, Int32 IntValue2, Int32 IntValue3)
	{
		item.m_RTCTimeYear = 2000 + ((IntValue1 >> 8) & 0xFF);
		item.m_RTCTimeMonth = IntValue1 & 0xFF;
		item.m_RTCTimeDay = (IntValue2 >> 8) & 0xFF;
		item.m_RTCTimeHour = IntValue2 & 0xFF;
		item.m_RTCTimeMinute = (IntValue3 >> 8) & 0xFF;
		item.m_RTCTimeSecond = IntValue3 & 0xFF;
		// Month is tested first, and the || short-circuits, so DaysInMonth, which throws for
		// months outside 1 to 12, only sees a valid month. E.g. 0x1802, 0x1D0A, 0x0000 gives 29
		// February 2024 at 10:00:00, valid because February 2024 has 29 days.
		if (item.m_RTCTimeMonth < 1 || item.m_RTCTimeMonth > 12 || item.m_RTCTimeDay < 1
			|| item.m_RTCTimeDay > DateTime.DaysInMonth(item.m_RTCTimeYear, item.m_RTCTimeMonth)
			|| item.m_RTCTimeHour > 23 || item.m_RTCTimeMinute > 59 || item.m_RTCTimeSecond > 59)
		{
			return DateTime.MinValue;
		}
		return new DateTime(item.m_RTCTimeYear, item.m_RTCTimeMonth, item.m_RTCTimeDay, item.m_RTCTimeHour, item.m_RTCTimeMinute, item.m_RTCTimeSecond);
	}

	/// <summary>
	/// Always addressed to device 1 with fixed payload, so every call returns the same frame.
	/// </summary>
	public static byte[] QueryLaserData()
	{
		byte i;
		Int32 sendcrc;
		byte[] CD = new byte[8];
		CD[0] = 1;
		CD[1] = 0x04;
		CD[2] = 0x00;
		CD[3] = 0x00;
		CD[4] = 0x00;
		CD[5] = 0x07;
		CD[6] = 0x30;
		CD[7] = 0x09;

        byte[] databufcrc = new byte[6];
		for (i = 0;i < 6;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(6,databufcrc, 0xFFFF);
		CD[6] = (byte)sendcrc;
		CD[7] = (byte)(sendcrc >> 8);

		return CD;
	}

	/// <summary>
	/// Writes one 16-bit value, big-endian in bytes 4 and 5, to device 1. The register address is
	/// cut to byte 3 with byte 2 zero, so 0x0105 becomes 0x05.
	/// </summary>
	public static byte[] GetLaserParamSetCMD_Single(int RegisterAddress, int NewData)
	{
		byte i;
		int sendcrc;
		byte[] CD = new byte[8];
		CD[0] = 1;
		CD[1] = 0x06;
		CD[2] = 0x00;
		CD[3] = (byte)(RegisterAddress);
		CD[4] = (byte)(NewData >> 8);
		CD[5] = (byte)(NewData);
		CD[6] = 0x30;
		CD[7] = 0x09;

		byte[] databufcrc = new byte[6];
		for (i = 0;i < 6;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(6,databufcrc, 0xFFFF);
		CD[6] = (byte)sendcrc;
		CD[7] = (byte)(sendcrc >> 8);

		return CD;
	}

	/// <summary>
	/// Fixed 15-byte frame: the CRC covers the first 13 bytes and replaces bytes 13 and 14, low
	/// byte first.
	/// </summary>
	public static byte[] GetInitMotorCMD()
	{
		byte i;
		int sendcrc;
		byte[] CD = new byte[15];
		CD[0] = 1;
		CD[1] = 0x10;
		CD[2] = 0x00;
		CD[3] = 0x10;
		CD[4] = 0x00;
		CD[5] = 0x03;
		CD[6] = 0x06;
		CD[7] = 0x00;
		CD[8] = 0x00;
		CD[9] = 0x06;
		CD[10] = 0x40;
		CD[11] = 0x00;
		CD[12] = 0x01;
		CD[13] = 0xAA;
		CD[14] = 0xBB;


		byte[] databufcrc = new byte[13];
		for (i = 0;i < 13;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(13,databufcrc, 0xFFFF);
		CD[13] = (byte)sendcrc;
		CD[14] = (byte)(sendcrc >> 8);

		return CD;
	}

	/// <summary>
	/// Places three values at bytes 8, 10 and 12, each after a zero byte, so each forms the low
	/// byte of a big-endian 16-bit value; inputs above 255 keep only their low 8 bits.
	/// </summary>
	public static byte[] GetAllLaserPowerCMD(int order1, int order2, int order3)
	{
		byte i;
		int sendcrc;
		byte[] CD = new byte[15];
		CD[0] = 1;
		CD[1] = 0x10;
		CD[2] = 0x00;
		CD[3] = 0x06;
		CD[4] = 0x00;
		CD[5] = 0x03;
		CD[6] = 0x06;
		CD[7] = 0x00;

		CD[8] = (byte)order1;
		CD[9] = 0x00;
		CD[10] = (byte)order2;
		CD[11] = 0x00;
		CD[12] = (byte)order3;
		CD[13] = 0xAA;
		CD[14] = 0xBB;

		byte[] databufcrc = new byte[13];
		for (i = 0;i < 13;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(13,databufcrc, 0xFFFF);
		CD[13] = (byte)sendcrc;
		CD[14] = (byte)(sendcrc >> 8);

		return CD;
	}

	/// <summary>
	/// Same frame, with one value repeated in all three slots.
	/// </summary>
	public static byte[] GetAllLaserPowerCMD(int order)
	{
		byte i;
		int sendcrc;
		byte[] CD = new byte[15];
		CD[0] = 1;
		CD[1] = 0x10;
		CD[2] = 0x00;
		CD[3] = 0x06;
		CD[4] = 0x00;
		CD[5] = 0x03;
		CD[6] = 0x06;
		CD[7] = 0x00;

		CD[8] = (byte)order;
		CD[9] = 0x00;
		CD[10] = (byte)order;
		CD[11] = 0x00;
		CD[12] = (byte)order;
		CD[13] = 0xAA;
		CD[14] = 0xBB;

		byte[] databufcrc = new byte[13];
		for (i = 0;i < 13;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(13,databufcrc, 0xFFFF);
		CD[13] = (byte)sendcrc;
		CD[14] = (byte)(sendcrc >> 8);

		return CD;
	}


	/// <summary>
	/// Same layout as GetAllLaserPowerCMD but with a different register in byte 3.
	/// </summary>
	public static byte[] GetAllLaserStartMeasureCMD(int order1, int order2, int order3)
	{
		byte i;
		int sendcrc;
		byte[] CD = new byte[15];
		CD[0] = 1;
		CD[1] = 0x10;
		CD[2] = 0x00;
		CD[3] = 0x01;
		CD[4] = 0x00;
		CD[5] = 0x03;
		CD[6] = 0x06;
		CD[7] = 0x00;

		CD[8] = (byte)order1;
		CD[9] = 0x00;
		CD[10] = (byte)order2;
		CD[11] = 0x00;
		CD[12] = (byte)order3;
		CD[13] = 0xAA;
		CD[14] = 0xBB;

		byte[] databufcrc = new byte[13];
		for (i = 0;i < 13;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(13,databufcrc, 0xFFFF);
		CD[13] = (byte)sendcrc;
		CD[14] = (byte)(sendcrc >> 8);

		return CD;
	}

	/// <summary>
	/// Same frame, with one value repeated in all three slots.
	/// </summary>
	public static byte[] GetAllLaserStartMeasureCMD(int order)
	{
		byte i;
		int sendcrc;
		byte[] CD = new byte[15];
		CD[0] = 1;
		CD[1] = 0x10;
		CD[2] = 0x00;
		CD[3] = 0x01;
		CD[4] = 0x00;
		CD[5] = 0x03;
		CD[6] = 0x06;
		CD[7] = 0x00;

		CD[8] = (byte)order;
		CD[9] = 0x00;
		CD[10] = (byte)order;
		CD[11] = 0x00;
		CD[12] = (byte)order;
		CD[13] = 0xAA;
		CD[14] = 0xBB;

		byte[] databufcrc = new byte[13];
		for (i = 0;i < 13;i++)
		{
			databufcrc[i] = CD[i];
		}
		sendcrc= CRCCheck(13,databufcrc, 0xFFFF);
		CD[13] = (byte)sendcrc;
		CD[14] = (byte)(sendcrc >> 8);

		return CD;
	}

	public static byte[] GetModifyFixValueCMD(int FixValue, int Direction)
	{
		byte[] CD = new byte[8];
		return CD;
	}

	public Boolean IsReceiveNewData()
	{
		return ReceiveNewDataFlag;
	}

	/// <summary>
	/// Lets the flag change outside the decoders, which otherwise set it only in
	/// UpdateDataForSensor and UpdateDataForSensorData.
	/// </summary>
	public void SetReceiveNewDataFlag(Boolean newFlag)
	{
		ReceiveNewDataFlag = newFlag;
	}

	//检查数据时间戳是否发生数据格式错误
	public Boolean IsRTCFormatError()
	{
		return m_IsRTCFormatError;
	}

	//清除或设置数据时间戳的错误标志
	public void SetRTCFormatErrorFlag(Boolean newFlag)
	{
		// LoadCaculateData is the only other place that sets the flag. Clearing it leaves
		// m_RTCTime unchanged, so it can still hold DateTime.MinValue.
		m_IsRTCFormatError = newFlag;
	}
}
