/*
 * Declares two callbacks: one receives a Thrift TBase result with its sender object, the other a
 * sender string and a result string.
 */
using System;
using BrariRio;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.JallaBex.Service;
using Lantevan.Jallabex.Protocol.Error;
using Lantevan.Jallabex.Protocol.Race;
using Thrift.Protocol;
using UnityEngine;


namespace BrariRio.ClientAPI
{
	public delegate void onMessage (TBase result, System.Object sender);
	public delegate void onLogger (string sender, string result);
}
