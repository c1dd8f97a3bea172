/*
 * Base contract for entities identified by a nullable Guid Id.
 */
using System;

namespace MidaDex.Mobile.Core.Model
{
	public interface IEntity
	{
		Guid? Id { get; set; }
	}
}
