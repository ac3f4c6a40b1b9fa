/*
 * Checks that NormalSerialPortData and PackData build the expected frame bytes, compared as hex
 * strings through HexUtil.
 */
using SerialProto;
using Xunit;

public class SerialProtoTests
{
    [Fact]
    public void FramesADefaultPacket() =>
        Assert.Equal("02010000000000000302", HexUtil.ToHex(new NormalSerialPortData().GenerateBytes()));

    [Fact]
    public void PacksAPayload() =>
        Assert.Equal("0201050012340002AABB0332",
            HexUtil.ToHex(NormalSerialProtocol.PackData(new byte[] { 0xAA, 0xBB }, 0x1234, 0x05).GenerateBytes()));

    [Fact]
    public void ShowsBytesAsHex()
    {
        Assert.Equal("2C", HexUtil.ToHex(new byte[] { 0x2C }));
        Assert.Equal("", HexUtil.ToHex(null!));
    }

    [Fact]
    public void FramesNullContentAsAnEmptyPayload()
    {
        // Ten bytes is the size of the default frame, so null content is framed as zero payload
        // bytes.
        Assert.Equal(10, new NormalSerialPortData { Content = null! }.GenerateBytes().Length);
        Assert.Equal(10, NormalSerialProtocol.PackData(null!, 0, 0).GenerateBytes().Length);
    }

    /// <summary>
    /// 300 is 0x012C, so indices 6 and 7 hold 0x01 then 0x2C.
    /// </summary>
    [Fact]
    public void WritesTheLengthBigEndian() =>
        Assert.Equal(new byte[] { 0x01, 0x2C }, new NormalSerialPortData { Content = new byte[300] }.GenerateBytes()[6..8]);
}
