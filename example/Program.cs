/*
 * Packs the UTF-8 bytes of args[2] with args[1] and args[0], then prints the frame as hex.
 */
#:project ../src/SerialProto.csproj
using SerialProto;

var packet = NormalSerialProtocol.PackData(System.Text.Encoding.UTF8.GetBytes(args[2]), int.Parse(args[1]), byte.Parse(args[0]));
Console.WriteLine(HexUtil.ToHex(packet.GenerateBytes()));
