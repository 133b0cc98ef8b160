/*
 * Runs a named JSON service call as a coroutine, exposing completion and reply text.
 */
using UnityEngine;

namespace Lantevan.Transport
{
	public interface IRpcChannel
	{
		Coroutine StartInvokeJSON(string service,string jsonContent);
		
		bool isDone{get;}
		
		string text{get;}
	}
}
