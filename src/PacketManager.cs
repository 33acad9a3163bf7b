using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The game-server connection. A frame is a 4-byte big-endian length of the rest, a 4-byte
/// big-endian opcode and the protobuf body. The connection opens on first use to the server
/// chosen in the server list (PlayerPrefs "ServerIPKey" / "ServerPortKey"). Received frames are
/// sent on the frame tick as notifications named by their opcode, with the Packet as body.
/// </summary>
public class PacketManager
{
	private static PacketManager instance;

	private readonly object sendLock = new object();
	private TcpClient client;
	private NetworkStream stream;

	public static PacketManager getInstance()
	{
		if (instance == null)
		{
			instance = new PacketManager();
		}
		return instance;
	}

	public void sendProto(int opcode)
	{
		send(opcode, new byte[0]);
	}

	public void sendProto(int opcode, object message)
	{
		MemoryStream body = new MemoryStream();
		ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
		send(opcode, body.ToArray());
	}

	private void send(int opcode, byte[] body)
	{
		byte[] frame = new byte[8 + body.Length];
		BinaryPrimitives.WriteInt32BigEndian(frame, 4 + body.Length);
		BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), opcode);
		body.CopyTo(frame, 8);
		lock (sendLock)
		{
			Connect();
			stream.Write(frame, 0, frame.Length);
		}
	}

	/// <summary>
	/// Opens the connection if it is not open, and starts its reader thread.
	/// </summary>
	private void Connect()
	{
		if (client != null)
		{
			return;
		}
		client = new TcpClient(PlayerPrefs.GetString("ServerIPKey"), PlayerPrefs.GetInt("ServerPortKey"));
		stream = client.GetStream();
		Thread reader = new Thread(read);
		reader.IsBackground = true;
		reader.Start(stream);
	}

	private void read(object state)
	{
		NetworkStream s = (NetworkStream)state;
		byte[] head = new byte[8];
		try
		{
			while (true)
			{
				s.ReadExactly(head);
				byte[] body = new byte[BinaryPrimitives.ReadInt32BigEndian(head) - 4];
				s.ReadExactly(body);
				Packet packet = new Packet(BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(4)), body);
				Frame.Post(delegate()
				{
					ApplicationFacade.GetInstance().SendNotification(packet.getOpcode().ToString(), packet);
				});
			}
		}
		catch (Exception)
		{
			// The server closed the connection: reading ends.
		}
	}
}
