/*
 * Represents a notification with an id, title, message text, creation time, type and link, plus an
 * IsSelected flag used only on the client. The DataMember names set the JSON names, such as
 * messageText for Message and createdDate for CreateTime. Each setter raises PropertyChanged with
 * cached args only when the value really changes.
 */
using System;
using System.ComponentModel;
using MidaDex.Mobile.Core.Model.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace MidaDex.Mobile.Core.Model.Dto
{
	/// <summary>
	/// When DataContract is on the class, Json.NET serializes only members marked DataMember, so
	/// IsSelected would be excluded even without its JsonIgnore.
	/// </summary>
	[DataContract]
	public class Notification: INotifyPropertyChanged
	{
		private Guid id;
		private string title;
		private string message;
		private DateTime? createTime;
		private NotificationTypeEnum type;
		private string link;
		private bool isSelected;

		[DataMember(Name = "id")]
		public Guid Id
		{
			get { return this.id; }
			set
			{
				// Guid is a value type, so == compares the full value directly, with no boxing and
				// no null case.
				if (this.id == value)
				{
					return;
				}

				this.id = value;
				this.OnPropertyChanged(PropertyChangedEventArgsCache.Id);
			}
		}


		[DataMember(Name = "title")]
		public string Title
		{
			get { return this.title; }
			set
			{
				if (Equals(this.title, value))
				{
					return;
				}

				this.title = value;
				this.OnPropertyChanged(PropertyChangedEventArgsCache.Title);
			}
		}


		[DataMember(Name = "messageText")]
		public string Message
		{
			get { return this.message; }
			set
			{
				if (Equals(this.message, value))
				{
					return;
				}

				this.message = value;
				this.OnPropertyChanged(PropertyChangedEventArgsCache.Message);
			}
		}


		/// <summary>
		/// The converter writes and parses ISO 8601 text, while DataMember still supplies the name
		/// createdDate.
		/// </summary>
		[DataMember(Name = "createdDate")]
		[JsonConverter(typeof(IsoDateTimeConverter))]
		public DateTime? CreateTime
		{
			get { return this.createTime; }
			set
			{
				if (Equals(this.createTime, value))
				{
					return;
				}

				this.createTime = value;
				this.OnPropertyChanged(PropertyChangedEventArgsCache.CreateTime);
			}
		}


		[DataMember(Name = "notificationType")]
		public NotificationTypeEnum Type
		{
			get { return this.type; }
			set
			{
				if (this.type == value)
				{
					return;
				}

				this.type = value;
				this.OnPropertyChanged(PropertyChangedEventArgsCache.Type);
			}
		}


		[DataMember(Name = "link")]
		public string Link
		{
			get { return this.link; }
			set
			{
				if (Equals(this.link, value))
				{
					return;
				}

				this.link = value;
				this.OnPropertyChanged(PropertyChangedEventArgsCache.Link);
			}
		}


		[JsonIgnore]
		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				if (this.isSelected == value)
				{
					return;
				}

				this.isSelected = value;
				this.OnPropertyChanged(PropertyChangedEventArgsCache.IsSelected);
			}
		}


		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			this.PropertyChanged?.Invoke(this, eventArgs);
		}
	}
}
