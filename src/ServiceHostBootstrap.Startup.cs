using System;
using System.ServiceModel;
using EVNELOR.Contract;
using GALNOTO.Config.SubConfig.Plugins;
using GALNOTO.EVNELOR.IPC.Model;
using GALNOTO.EVNELOR.IPC.Model.Generated;
using GrpcDotNetNamedPipes;

public static partial class ServiceHostBootstrap
{
	private static NamedPipeServer grpcServer;

	/// <summary>
	/// IPC を始める：V1 は WCF (EvnelorService2)、V2 は gRPC (EvnelorServiceImpl) を Parameters.PipeName で。
	/// どちらもエディタ側のクライアントを SharedState.syuseiService に置く。失敗してもプログラムは続ける
	/// </summary>
	private static void RunStartup()
	{
		try
		{
			if (SharedState.Config.PluginsConfig.IpcVer == IpcVersion.V1)
			{
				OpenServiceHost();
			}
			else
			{
				OpenGrpcServer();
			}
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("IPC could not start: " + e.Message);
		}
	}

	private static void OpenGrpcServer()
	{
		if (grpcServer == null)
		{
			grpcServer = new NamedPipeServer(Parameters.PipeName);
			EvnelorService.BindService(grpcServer.ServiceBinder, new EvnelorServiceImpl());
			grpcServer.Start();
		}
		SharedState.syuseiService = ServiceFactory.Create();
	}
}

/// <summary>
/// エディタ側 (ISyuseiContract) のクライアントを作る
/// </summary>
public static class ServiceFactory
{
	/// <summary>
	/// V2: gRPC の RewriteClient (パイプ Parameters.RewritePipeName)。V1: WCF の名前付きパイプ。
	/// エディタの WCF アドレスはツリーにないので、ホストの基底アドレス (隠し文字列) に契約名を付けたものとする
	/// </summary>
	public static ISyuseiContract Create()
	{
		if (SharedState.Config.PluginsConfig.IpcVer == IpcVersion.V2)
		{
			return new RewriteClient();
		}
		var address = new EndpointAddress(new Uri(new Uri(StringTable.Get(-2018596310)), nameof(ISyuseiContract)));
		return new ChannelFactory<ISyuseiContract>(new NetNamedPipeBinding(), address).CreateChannel();
	}
}
