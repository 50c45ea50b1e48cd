// Stand-in for the Parse SDK (a sign-in and data service, not served here): accounts kept in memory by this process.
// Calls answer as finished tasks; the continuations the scripts attach run where they schedule them (see Engine.Frame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseException : Exception
	{
		/// <summary>
		/// This stub defines only two error codes, while Parse's own ErrorCode enum has many more.
		/// </summary>
		public enum ErrorCode
		{
			ObjectNotFound = 101,
			UsernameTaken = 202
		}

		public ErrorCode Code { get; private set; }

		public ParseException (ErrorCode code, string message) : base (message)
		{
			Code = code;
		}
	}

	public class ParseUser
	{
		static readonly Dictionary<string, ParseUser> accounts = new Dictionary<string, ParseUser> ();
		readonly Dictionary<string, object> fields = new Dictionary<string, object> ();
		Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static ParseUser CurrentUser { get; private set; }

		public string Username { get; set; }
		public string Password { get; set; }
		public string Email { get; set; }

		public object this [string key] {
			get { return fields[key]; }
			set { fields[key] = value; }
		}

		/// <summary>The fields as last saved to the service.</summary>
		public object Saved (string key)
		{
			object v;
			return saved.TryGetValue (key, out v) ? v : null;
		}

		public static ParseQuery<ParseUser> Query {
			get { return new ParseQuery<ParseUser> (() => accounts.Values.ToList (), (u, k) => k == "username" ? u.Username : k == "email" ? u.Email : u.Saved (k)); }
		}

		/// <summary>Forgets every account and signs out (the tests' reset).</summary>
		public static void ResetAll ()
		{
			lock (accounts) {
				accounts.Clear ();
				CurrentUser = null;
			}
		}

		public Task SignUpAsync ()
		{
			lock (accounts) {
				// An empty or null username is reported here as UsernameTaken, unlike Parse, which
				// rejects it as a missing username.
				if (string.IsNullOrEmpty (Username) || accounts.ContainsKey (Username)) {
					return Task.FromException (new ParseException (ParseException.ErrorCode.UsernameTaken, "username " + Username + " already taken"));
				}
				saved = new Dictionary<string, object> (fields);
				accounts[Username] = this;
				CurrentUser = this;
				return Task.CompletedTask;
			}
		}

		public static Task<ParseUser> LogInAsync (string username, string password)
		{
			lock (accounts) {
				ParseUser user;
				if (!accounts.TryGetValue (username ?? string.Empty, out user) || user.Password != password) {
					return Task.FromException<ParseUser> (new ParseException (ParseException.ErrorCode.ObjectNotFound, "invalid login parameters"));
				}
				CurrentUser = user;
				return Task.FromResult (user);
			}
		}

		public static void LogOut ()
		{
			CurrentUser = null;
		}

		public Task SaveAsync ()
		{
			lock (accounts) {
				saved = new Dictionary<string, object> (fields);
				return Task.CompletedTask;
			}
		}
	}

	public class ParseQuery<T>
	{
		readonly Func<List<T>> source;
		readonly Func<T, string, object> field;
		readonly List<KeyValuePair<string, object>> conditions = new List<KeyValuePair<string, object>> ();

		internal ParseQuery (Func<List<T>> source, Func<T, string, object> field)
		{
			this.source = source;
			this.field = field;
		}

		public ParseQuery<T> WhereEqualTo (string key, object value)
		{
			conditions.Add (new KeyValuePair<string, object> (key, value));
			return this;
		}

		public Task<IEnumerable<T>> FindAsync ()
		{
			// Conditions compare values with object.Equals, so a stored int never matches a
			// queried long of the same number.
			return Task.FromResult<IEnumerable<T>> (source ().Where (item => conditions.All (c => Equals (field (item, c.Key), c.Value))).ToList ());
		}
	}
}
