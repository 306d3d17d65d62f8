/*
 * Declares a monitor that hands out rule containers, either all of them or one by serial, and
 * updates rule states keyed by Guid. It also queues notification containers, exposes a reset event
 * for reading, and answers whether a channel or a per-user limit allows a notify type.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace WebMapRSNET
{
	using Monitoring;

	internal interface IDatabaseMonitor
	{
		AutoGRAPHMonitor.ItemContainer[] GetRules( );
		AutoGRAPHMonitor.ItemContainer GetRules( int serial );

		ManualResetEvent ReadingWaiter { get; }

		void UpdateRulesState( Dictionary<Guid, bool> linkedRules );

		void Enqueue( NotifyContainer item );

		bool IsChannelAllowed( int idc, DBLayer.NotifyType nType );

		bool IsLimitAllowed( int idc, int iduser, DBLayer.NotifyType nType, DBLayer.DBStorage stg );

	}
}
