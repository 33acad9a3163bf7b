// Stand-in for the game server: a TCP listener on 127.0.0.1 speaking the client's frame
// (4-byte big-endian length of the rest, 4-byte big-endian opcode, body). It records each frame
// the client sends and sends the frames it is given; it decides nothing and knows no protobuf.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer
{
	public class ClientFrame
	{
		public int Opcode;
		public byte[] Body;
	}

	private readonly object gate = new object();
	private readonly List<ClientFrame> frames = new List<ClientFrame>();
	private TcpListener listener;
	private TcpClient client;

	/// <summary>
	/// Listens on a free port of 127.0.0.1 and returns it.
	/// </summary>
	public int Start()
	{
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Thread accept = new Thread(Accept);
		accept.IsBackground = true;
		accept.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	public void Stop()
	{
		listener.Stop();
		lock (gate)
		{
			if (client != null)
			{
				client.Close();
			}
		}
	}

	/// <summary>
	/// Every frame received so far, in order.
	/// </summary>
	public List<ClientFrame> Frames
	{
		get { lock (gate) { return new List<ClientFrame>(frames); } }
	}

	/// <summary>
	/// Sends a frame to the connected client (the latest one).
	/// </summary>
	public void Send(int opcode, byte[] body)
	{
		TcpClient c;
		lock (gate)
		{
			c = client;
		}
		byte[] frame = new byte[8 + body.Length];
		BinaryPrimitives.WriteInt32BigEndian(frame, 4 + body.Length);
		BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), opcode);
		body.CopyTo(frame, 8);
		c.GetStream().Write(frame, 0, frame.Length);
	}

	private void Accept()
	{
		try
		{
			while (true)
			{
				TcpClient c = listener.AcceptTcpClient();
				lock (gate)
				{
					client = c;
				}
				Thread reader = new Thread(Read);
				reader.IsBackground = true;
				reader.Start(c);
			}
		}
		catch (Exception)
		{
			// the listener was stopped
		}
	}

	private void Read(object state)
	{
		NetworkStream s = ((TcpClient)state).GetStream();
		byte[] head = new byte[8];
		try
		{
			while (true)
			{
				s.ReadExactly(head);
				ClientFrame f = new ClientFrame();
				f.Opcode = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(4));
				f.Body = new byte[BinaryPrimitives.ReadInt32BigEndian(head) - 4];
				s.ReadExactly(f.Body);
				lock (gate)
				{
					frames.Add(f);
				}
			}
		}
		catch (Exception)
		{
			// the client closed the connection
		}
	}
}
