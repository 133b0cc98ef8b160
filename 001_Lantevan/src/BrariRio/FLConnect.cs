/*
 * Declares callbacks for received buffers with receive and total lengths, logon, logout and
 * requests carrying a message type and body bytes.
 */
using System;
using Thrift.Protocol;
using UnityEngine;

namespace BrariRio
{
	public delegate void processBuffer (byte[] buffer, int aRecieveLen, int aTotalLen);
	public delegate void onLogon(byte result,UInt16 userType, byte[] accountKeyBytes);
	public delegate void onLogout(byte reason, UInt32 qqNum);
	public delegate void onRequest (UInt16 msgType, byte[] msgBodyBytes);
}
