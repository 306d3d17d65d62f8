/*
 * User lookup: check a login and password together, find a user by login alone, or list every
 * user.
 */
using System.Collections.Generic;
using BrariNo;

namespace DataServer
{
	public interface IUserValidator : IStartStop
	{
		ServerUser Validate (string login, string pass);
		ServerUser FindUser (string login);
		IEnumerable<ServerUser> GetUsers ();
	}
}
