using System.IO;

/// <summary>
/// One frame from the game server: its opcode and its protobuf body.
/// </summary>
public class Packet
{
	private int opcode;
	private byte[] body;

	public Packet(int opcode, byte[] body)
	{
		this.opcode = opcode;
		this.body = body;
	}

	public int getOpcode()
	{
		return opcode;
	}

	/// <summary>
	/// The opcode without its ten-thousands, so 10000 + subcode is the opcode for opcodes
	/// 10000-19999 (10002 gives 2, 11002 gives 1002).
	/// </summary>
	public int getSubcode()
	{
		return opcode % 10000;
	}

	/// <summary>
	/// A new stream over the body each call, read from its start.
	/// </summary>
	public Stream generateStream()
	{
		return new MemoryStream(body, false);
	}
}
