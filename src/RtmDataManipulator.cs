/*
 * Converts game messages to and from byte arrays by marshaling each message as an unmanaged
 * structure. The wire layout is byte 0 for the message id, byte 1 for the target view id, then the
 * structure bytes. Deserializing picks the type by that id, so only types registered in the static
 * constructor can be read back. Two general helpers convert any marshalable object with no header.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RtmMessages;

public class RtmDataManipulator
{
    /// <summary>
    /// Keys are the MessageId that each type reports from a freshly constructed instance.
    /// </summary>
    private static Dictionary<byte, Type> mMessageTypes;

    static RtmDataManipulator()
    {
        mMessageTypes = new Dictionary<byte, Type>();
        AddType<RoomSetup>();
        AddType<PlayerState>();
        AddType<ReadyInfo>();
        AddType<RaceAgain>();
        AddType<FinishInfo>();
        AddType<StartInfo>();
        AddType<VersionInfo>();
        AddType<QueryInt>();
    }

    private static void AddType<T>() where T : Message, new()
    {
        T instance = new T();
        // Dictionary.Add throws on a duplicate id, so two types sharing an id make type
        // initialization fail on first use.
        mMessageTypes.Add(instance.MessageId, instance.GetType());
    }

    public static byte[] SerializeMessage(Message message, byte targetViewId)
    {
        Object boxedMessage = message;
        // SizeOf uses the runtime type, so a 12-byte message gives a 14-byte array.
        int rawsize = Marshal.SizeOf(boxedMessage);
        byte[] arr = new byte[rawsize + 2];
        arr[0] = message.MessageId;
        arr[1] = targetViewId;

        IntPtr buffer = Marshal.AllocHGlobal(rawsize);
        Marshal.StructureToPtr(boxedMessage, buffer, true);
        Marshal.Copy(buffer, arr, 2, rawsize);
        Marshal.FreeHGlobal(buffer);

        return arr;
    }

    public static Message DeserializeMessage(byte[] bytearray, ref byte targetViewId)
    {
        if (bytearray == null || bytearray.Length < 2)
        {
            return null;
        }

        byte messageId = bytearray[0];
        // The view id is written back even when null is returned for an unknown id.
        targetViewId = bytearray[1];

        if (!mMessageTypes.ContainsKey(messageId))
        {
            return null;
        }

        Type serializeType = mMessageTypes[messageId];
        int rawsize = Marshal.SizeOf(serializeType);
        // A payload shorter than the type's layout returns null, and extra trailing bytes are
        // ignored.
        if (bytearray.Length - 2 < rawsize)
        {
            return null;
        }

        IntPtr buffer = Marshal.AllocHGlobal(rawsize);
        try
        {
            Marshal.Copy(bytearray, 2, buffer, rawsize);
            return (Message)Marshal.PtrToStructure(buffer, serializeType);
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
    }

    //Api for convert structure to  byte array and reverse 
    public static Byte[] StructureToByteArray(Object obj)
    {
        int rawsize = Marshal.SizeOf(obj);
        Byte[] rawdatas = new Byte[rawsize];

        IntPtr buffer = Marshal.AllocHGlobal(rawsize);

        Marshal.StructureToPtr(obj, buffer, true);

        Marshal.Copy(buffer, rawdatas, 0, rawsize);

        Marshal.FreeHGlobal(buffer);
        return rawdatas;
    }

    public static void ByteArrayToStructure(Byte[] bytearray, ref Object obj)
    {
        // obj must already hold an instance of the target type. Its type and size decide how many
        // bytes are read, and it is replaced by a new object.
        int rawsize = Marshal.SizeOf(obj);
        IntPtr buffer = Marshal.AllocHGlobal(rawsize);
        try
        {
            Marshal.Copy(bytearray, 0, buffer, rawsize);
            obj = Marshal.PtrToStructure(buffer, obj.GetType());
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
    }

}
