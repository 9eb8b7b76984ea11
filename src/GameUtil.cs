/*
 * Shared helpers for the UI and game code: event ids, a shared random generator, score formatting,
 * list and child cleanup, and zlib inflation. CopyStream is the core of both Decompress and
 * DeserializeFromZip: compressed bytes are written through a ZOutputStream into a MemoryStream,
 * which is then read back either as UTF-8 text or as a protobuf-net message.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using zlib;
using ProtoBuf;
using System.Collections.Generic;

public static class GameUtil
{
    /// <summary>
    /// Event ids are cast to int and wrapped in IEvent by the UI screens before being sent through
    /// GameEngine.
    /// </summary>
    public enum ENUM_EVENT
    {
        BLOCKLOGIC_REMOVE = -42300,
        NEWGAME_GET_FUNCARD = -45000,
        BLOCKLOGIC_RELIVE = -46000,
        EVENT_UI_SKIN = -57000,
        PURCHASE_NON_CONSUMABLE = -58000,
        PURCHASE_RESTORE = -58100,
        NEWGAME_CONTINUE = -59000,
    }

    /// <summary>
    /// A single generator shared by RandomOne and UISelectCard; System.Random is not thread-safe,
    /// so use it from one thread.
    /// </summary>
    public static readonly System.Random Random = new System.Random();
    
    public static void DestoryAllChildren(Transform parent)
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink inside the
        // loop and every index stays valid.
        for (int i = 0; i < parent.childCount; i++)
        {
            UnityEngine.Object.Destroy(parent.GetChild(i).gameObject);
        }
    }
    public static void OpenStore()
    {                
        Application.OpenURL("market://details?id=" + Application.identifier);       
    }
    /// <summary>
    /// Scores of up to four characters are returned as they are; longer ones keep enough leading
    /// digits to show two decimals, with a suffix.
    /// </summary>
    public static string GetScoreString(long score)
    {
        string decimalString = string.Empty;
        string scoreString = score.ToString();
        if (scoreString.Length > 12)
        {
            decimalString = "T";
            scoreString = scoreString.Substring(0, scoreString.Length - 10);
        }
        else if (scoreString.Length > 9)
        {
            decimalString = "G";
            scoreString = scoreString.Substring(0, scoreString.Length - 7);
        }
        else if (scoreString.Length > 6)
        {
            decimalString = "M";
            scoreString = scoreString.Substring(0, scoreString.Length - 4);
        }
        else if (scoreString.Length > 4)
        {
            decimalString = "K";
            scoreString = scoreString.Substring(0, scoreString.Length - 1);
        }
        else
        {
            return scoreString;
        }
        // The last two kept digits become the decimals, with truncation and no rounding: 12345
        // keeps 1234 and gives 12.34K, while 1234567 keeps 123 and gives 1.23M.
        return scoreString.Substring(0, scoreString.Length - 2) + "." + scoreString.Substring(scoreString.Length - 2) + decimalString;
    }
    /// <summary>
    /// Rotates the list right by one place in place, so [a, b, c] becomes [c, a, b]; lists with
    /// zero or one item are left unchanged.
    /// </summary>
    public static void ShiftList<T>(List<T> list)
    {
        if (list.Count <= 1)
            return;

        T tail = list[list.Count - 1];
        for (int i = list.Count - 1; i > 0; i--)
        {
            list[i] = list[i - 1];
        }
        list[0] = tail;
    }
    /// <summary>
    /// Bytes written into the ZOutputStream are inflated into memoryStream, and the result is
    /// decoded as UTF-8.
    /// </summary>
    public static string Decompress(byte[] bytes)
    {
        using (MemoryStream compressedStream = new MemoryStream(bytes))
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (ZOutputStream outZStream = new ZOutputStream(memoryStream))
                {
                    GameUtil.CopyStream(compressedStream, outZStream);
                    memoryStream.Position = 0;
                    return Encoding.UTF8.GetString(memoryStream.ToArray());
                }
            }
        }
    }
    /// <summary>
    /// A positive totalLength caps the number of bytes copied, while zero or a negative value
    /// copies until the input ends; for example, 4500 reads 2000, 2000 and then 500 bytes before it
    /// stops.
    /// </summary>
    public static void CopyStream(Stream input, Stream output,int totalLength = -1)
    {
        byte[] buffer = new byte[2000];
        int len;
        int readLength = 2000;
        if (totalLength == 0)
        {
            totalLength = -1;
        }
        if (totalLength > 0)
        {
            readLength = totalLength > readLength ? readLength : totalLength;
        }
        while ((len = input.Read(buffer, 0, readLength)) > 0)
        {
            output.Write(buffer, 0, len);
            if (totalLength > 0)
            {
                totalLength -= len;
            }
            readLength = 2000;
            if (totalLength > 0)
            {
                readLength = totalLength > readLength ? readLength : totalLength;
            }
            else if (totalLength == 0)
            {
                // Stops once the cap is used up, so no further read pulls bytes past the requested
                // length.
                break;
            }
            
        }
        output.Flush();
    }
    /// <summary>
    /// Throws only in debug builds; in release builds a false condition is ignored.
    /// </summary>
    public static void Assert(bool condition,string msg)
    {
        if(Debug.isDebugBuild && !condition){
            throw new Exception(msg);
        }
    }   
    /// <summary>
    /// Inflates the data, then deserializes it with protobuf-net; any exception is logged and
    /// default(T) is returned, so callers must check for null.
    /// </summary>
    public static T DeserializeFromZip<T>(byte[] bytes)
                where T : IExtensible
    {
        T client = default(T);
        MemoryStream compressedStream = new MemoryStream(bytes);
        MemoryStream memoryStream = new MemoryStream();
        ZOutputStream outZStream = new ZOutputStream(memoryStream);
        try
        {
            GameUtil.CopyStream(compressedStream, outZStream);
            memoryStream.Position = 0;
            client = Serializer.Deserialize<T>(memoryStream);
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
        }
        finally
        {
            compressedStream.Close();
            outZStream.Close();
            memoryStream.Close();
        }

        return client;
    }
    /// <summary>
    /// An empty list makes index 0 out of range, so callers must pass at least one item.
    /// </summary>
    public static T RandomOne<T>(List<T> list)
    {
        return list[GameUtil.Random.Next(list.Count)];
    }
    /// <summary>
    /// Parses comma-separated integers, such as "1, 2,3" into [1, 2, 3]; an empty entry, such as
    /// the trailing one in "1,2,", makes int.Parse throw.
    /// </summary>
    public static List<int> SplitToInts(string str)
    {
        List<int> list = new List<int>();
        string[] arr = str.Split(',');
        foreach (string val in arr)
        {
            list.Add(int.Parse(val));
        }

        return list;
    }
}
