/*
 * Fetches a user's messages, stored as files, through an IDataLoader and marks them read by
 * writing the file back. GetUserMessages lists the files and keeps only message files whose two
 * embedded time stamps bracket the current UTC time. It passes those to GetMessages, which
 * downloads and decodes them and keeps the unread messages. ReadMessage reuses GetMessages to
 * reload one file, flags the matching message and puts the file back. All three work through the
 * _loader field, while the _loaders collection is only edited and searched by host.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using DataLoader;

namespace ZennoDor.Modules.Informer{
	public class Informer{
		protected IZennoDor _shell;
		/// <summary>
		/// 30 * 60 * 1000 ms = 1,800,000 ms, that is thirty minutes.
		/// </summary>
		protected const int Interval = 30 * 60 * 1000;
		protected bool _isCheckingStopped;

		protected readonly BlockingCollection<IDataLoader> _loaders = new BlockingCollection<IDataLoader>();
		protected IDataLoader _loader;

		public virtual bool IsCheckingStarted => false;

		public Informer(IZennoDor shell){
			_shell = shell;
		}

		public void AddLoader(IDataLoader loader){
			_loaders.Add(loader);
		}

		/// <summary>
		/// Drains the whole collection and drops every item that is the same instance as loader,
		/// duplicates included. The rest are re-added in the order they were taken. Matching is by
		/// reference, not Equals.
		/// </summary>
		public void RemoveLoader(IDataLoader loader){
			var kept = new List<IDataLoader>();
			while (_loaders.TryTake(out var item)){
				if (!ReferenceEquals(item, loader))
					kept.Add(item);
			}

			foreach (var item in kept)
				_loaders.Add(item);
		}

		public IDataLoader GetLoader(string host){
			// Enumerates without removing anything; returns null when no loader has that host.
			return _loaders.FirstOrDefault(a => a.Host == host);
		}

		public virtual void StartChecking(){
		}

		public virtual void StopChecking(){
		}

		public virtual void CheckMessages(object user){
		}

		public virtual void ShowMessages(List<Msg> msgs){
		}

		/// <summary>
		/// Получить список входящих сообщений
		/// </summary>
		public List<Msg> GetUserMessages(string user){
			var result = new List<Msg>();
			ResponseFileItem[] items;
			try{
				var listRes = _loader.GetFileList(user);
				if (listRes.Items == null)
					return result;
				items = listRes.Items;
			} catch (Exception e){
				GlobalSettings.LogError("Ошибка получения входящих сообщений " + e.Message, e);
				return result;
			}

			var files = new List<ResponseFileItem>();
			//Отбор файлов для дешифровки (могут быть сообщения от других приложений)
			for (var i = 0; i < items.Length; i++){
				var item = items[i];
				if (!item.FileName.StartsWith("msg_"))
					continue;

				// Finds 17-digit yyyyMMddHHmmssfff stamps that follow an underscore and precede an
				// underscore or .dat. A name with one or three such stamps is skipped.
				var declared = Regex.Matches(item.FileName, @"(?<=_)\d{17}(?=_|\.dat)");
				if (declared.Count != 2)
					continue;

				var now = DateTime.UtcNow;
				var from = DateTime.ParseExact(declared[0].Value, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
				var to = DateTime.ParseExact(declared[1].Value, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);

				// The stamps parse with an unspecified kind but are compared to UtcNow by ticks,
				// so they count as UTC; a file is kept only while from <= now <= to.
				if (from > now)
					continue;

				if (to < now)
					//вышло время хранения сообщения
					continue;

				files.Add(item);
			}

			if (files.Any())
				result.AddRange(GetMessages(files.ToArray()));

			return result;
		}

		/// <summary>
		/// Получить сообщения по списку файлов
		/// </summary>
		private IEnumerable<Msg> GetMessages(ResponseFileItem[] list){
			var result = new List<Msg>();
			GetFileItem[] files;
			try{
				files = _loader.GetFile(list).ToArray();
			} catch (Exception e){
				GlobalSettings.LogError("Ошибка получения файлов с сообщениями " + e.Message, e);
				return result;
			}

			foreach (var clData in files.Select(f => f.Data)){
				result.AddRange(Msg.FromBytes(clData).Where(m => !m.IsRead)); //для совершенно прочтенных не будем производить никаких действий
			}

			return result;
		}

		public void ReadMessage(Msg readedMsg){
			// Modal messages are never written back as read.
			if (readedMsg.Modal)
				return;

			var msgs = GetMessages(new[]{new ResponseFileItem{User = readedMsg.User, FileName = readedMsg.FileName}}).ToArray();
			var fromMsgs = msgs.Where(m => m.Id == readedMsg.Id);
			var isChanged = false;
			foreach (var fromMsg in fromMsgs){
				fromMsg.IsRead = true;
				isChanged = true;
			}

			// Nothing is written when the reloaded file holds no unread message with this Id.
			if (!isChanged)
				return;

			var data = Msg.ToBytes(msgs);
			try{
				_loader.PutFile(new[]{new RequestPutFile(readedMsg.User, readedMsg.FileName, data)}).FirstOrDefault(a => !a.IsOK);
			} catch (Exception e){
				GlobalSettings.LogError("Ошибка отправки прочитанного сообщения " + e.Message, e);
			}
		}
	}
}
