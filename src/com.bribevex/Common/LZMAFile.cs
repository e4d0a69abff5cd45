/*
 * Compresses a file with SharpCompress's LzmaStream into memory, then writes the header and the
 * compressed bytes to the destination. CompressAsync is a Unity coroutine that waits one frame,
 * compresses synchronously, and logs any exception instead of throwing it.
 */
using System;
using System.Collections;
using System.IO;
using SharpCompress.Compressors.LZMA;
using UnityEngine;

namespace com.bribevex.Common
{
    // LZMA 压缩, 输出经典 .lzma 格式: 5字节属性 + 8字节小端未压缩长度 + 压缩数据
    public static class LZMAFile
    {
        public static IEnumerator CompressAsync(string srcPath, string dstPath)
        {
            yield return null;
            try
            {
                Compress(srcPath, dstPath);
            }
            catch (Exception e)
            {
                Debug.LogError("LZMAFile.Compress " + srcPath + " failed: " + e);
            }
        }

        private static void Compress(string srcPath, string dstPath)
        {
            byte[] properties;
            var compressed = new MemoryStream();
            long size;
            using (var input = File.OpenRead(srcPath))
            {
                size = input.Length;
                // Disposing the LzmaStream flushes the encoder's last bytes into compressed, so
                // ToArray must come after this block ends.
                using (var lzma = new LzmaStream(new LzmaEncoderProperties(), false, compressed))
                {
                    properties = lzma.Properties;
                    input.CopyTo(lzma);
                }
            }
            using (var output = File.Create(dstPath))
            {
                output.Write(properties, 0, properties.Length);
                // Writes size least significant byte first: 1000 (0x3E8) becomes E8 03 00 00 00 00
                // 00 00.
                for (int i = 0; i < 8; i++)
                {
                    output.WriteByte((byte)(size >> (8 * i)));
                }
                var data = compressed.ToArray();
                output.Write(data, 0, data.Length);
            }
        }
    }
}
