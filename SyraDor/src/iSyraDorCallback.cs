/*
 * Operations a WCF peer can call remotely; one-way calls return without waiting, while the others
 * block until a bool comes back.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using WelveVio;

namespace SyraDor
{
    public interface iSyraDorCallback
    {
        [OperationContract(IsOneWay = true)]
        void msg(string msg);

        /// <summary>
        /// Request-reply, so the caller waits for this result.
        /// </summary>
        [OperationContract()]
        bool ping();

        [OperationContract(IsOneWay = true)]
        void shutdown();

        [OperationContract()]
        bool notifyElTgtClient(List<Object> information);

        /// <summary>
        /// One-way, so the caller gets no result or fault back.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void dbChange(WelveVio.dbObj dbObj, WelveVio.dbChangeType changeObj, int id, string name, int extraId1, int extraId2);

    }
}
