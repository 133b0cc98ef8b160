/*
 * Expires request callbacks by one-second slots. A background thread moves the current batch of
 * ids onto a queue as one slot each second. Once more than timeoutTime slots are queued, it takes
 * the oldest slot and runs every callback still registered in the shared waitings dictionary with
 * (0, null). Requests with a longer timeout wait in pendings until canLoad returns their id, and
 * then they join the current batch. start must run before anything expires, and clear drops the
 * tracked ids without firing any callback.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

namespace BrariRio.Transport.TransportAPI
{
	internal class CallbackTimer
	{
        /// <summary>
        /// This field is static, so every instance shares it and each constructor overwrites it for
        /// all instances.
        /// </summary>
        private static int timeoutTime = 3;
		private Thread thd;
		private LinkedList<uint> ids = new LinkedList<uint>();
		private LinkedList<LinkedList<uint>> queues = new LinkedList<LinkedList<uint>>();
		private Dictionary<uint, onRequest> waitings;
		private LinkedList<PendingCallback> pendings = new LinkedList<PendingCallback>();
		
		public CallbackTimer(Dictionary<uint, onRequest> waitings, int timeoutTime)
		{
			this.waitings = waitings;
            CallbackTimer.timeoutTime = timeoutTime;
		}

        private void processPending()
        {
            uint requestId = 0;
            LinkedList<PendingCallback> removedPending = new LinkedList<PendingCallback>();
            foreach (PendingCallback pendingCallback in pendings)
            {
                // canLoad is called once per tick under lock(this), and a nonzero result means the
                // request moves into the batch that is being filled.
                requestId = pendingCallback.canLoad();
                if (requestId != 0)
                {
                    ids.AddLast(requestId);
                    removedPending.AddLast(pendingCallback);
                }
            }

            // Removal happens in a second loop because removing from a LinkedList while a foreach
            // is running over it throws InvalidOperationException.
            foreach (PendingCallback removed in removedPending)
            {
                pendings.Remove(removed);
            }
        }

        public void clear()
		{
            lock (this)
            {
                ids.Clear();
                queues.Clear();
            }
		}
		
		private void run()
		{
			while (true) {
				Thread.Sleep (1000);
				lock (this)
				{
					queues.AddLast (ids);
                    // A fresh list is needed so that ids added later land in a new slot and do not
                    // land in the one just queued.
                    ids = new LinkedList<uint>();
					// With timeoutTime 3, a batch queued at tick 1 makes the count 1, 2 and 3 over
					// ticks 1 to 3, and it expires at tick 4, when the count reaches 4.
					while (queues.Count() > timeoutTime)
					{
						handleTimeout(queues.First());
						queues.RemoveFirst();
					}

                    if (pendings.Count() != 0)
                    {
                        this.processPending();
                    }
				}
			}
		}
		
		private void handleTimeout (LinkedList<uint> list)
		{
			if(list.Count == 0)
			{
				return;
			}
			if(waitings == null)
			{
				return;
            }

			// The callbacks run while both lock(this) and lock(waitings) are held. Any id that was
			// already answered and removed from waitings is just dropped.
			lock(waitings)
			{
				while(list.Count > 0)
				{
					uint requestID = list.First();
					if(waitings.ContainsKey(requestID))
					{
						onRequest cb = waitings[requestID];
						waitings.Remove(requestID);
						list.RemoveFirst();

                        if (cb != null)
						{
							cb(0, null);
						}
					}
					else
					{
						list.RemoveFirst();
					}
				}
			}
		}

        public void start()
        {
            lock (this)
            {
                if (this.thd == null)
                {
                    this.thd = new Thread(run);
                    this.thd.IsBackground = true;
                    this.thd.Start();
                }
            }
        }

        public void add(uint requestID)
        {
            lock(this)
            {
                ids.AddLast(requestID);
            }
        }

        public void add(uint requestID, int timeoutTime)
        {
            lock (this)
            {
                if (timeoutTime > CallbackTimer.timeoutTime)
                {
                    // A request with a timeout of 10 when the base is 3 waits as a PendingCallback
                    // holding 7. After canLoad yields its id, it goes through the normal
                    // three-slot expiry.
                    PendingCallback pendingRequest = new PendingCallback(requestID, timeoutTime - CallbackTimer.timeoutTime);
                    pendings.AddLast(pendingRequest);
                }
                else if (timeoutTime <= CallbackTimer.timeoutTime)
                {
                    ids.AddLast(requestID);
                }
            }
        }
	}
}
