/*
 * Copies bytes from one array into another with Buffer.BlockCopy.
 */
using System;

public class BufferTool {

    // 从@src的@srcOffset处复制@count个字节到@dst的@dstOffset处
    public static void CopyMemory(byte[] dst, int dstOffset, byte[] src, int srcOffset, int count) {
        Buffer.BlockCopy(src, srcOffset, dst, dstOffset, count);
    }
}
