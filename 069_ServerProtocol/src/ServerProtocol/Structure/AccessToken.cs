/*
 * Holds an access token, its lifetime in seconds and a refresh token, read from "access_token",
 * "expires_in" and "refresh_token", along with StartTime taken at creation. All setters are
 * private, so values come from the constructors or from Json.NET, which uses private setters on
 * properties marked with JsonProperty.
 */
using System;
using Newtonsoft.Json;

namespace ServerProtocol.Structure
{
    public class AccessToken
    {
        public AccessToken()
        {
            // Local time at construction, so after deserializing it marks when the object was
            // built; ExpiresIn of -1 means no lifetime has been read yet.
            StartTime = DateTime.Now;
            Token = null;
            RefreshToken = null;
            ExpiresIn = -1;
        }

        /// <summary>
        /// Chains to the default constructor first, so StartTime and ExpiresIn get their defaults
        /// before Token is set.
        /// </summary>
        public AccessToken(string token)
            : this()
        {
            Token = token;
        }

        private DateTime _startTime;
        private string _token;
        private int _expiresIn;
        private string _refreshToken;

        public DateTime StartTime
        {
            get
            {
                return _startTime;
            }

            private set
            {
                _startTime = value;
            }
        }

        [JsonProperty("access_token")]
        public string Token
        {
            get
            {
                return _token;
            }

            private set
            {
                _token = value;
            }
        }

        [JsonProperty("expires_in")]
        public int ExpiresIn
        {
            get
            {
                return _expiresIn;
            }

            private set
            {
                _expiresIn = value;
            }
        }

        [JsonProperty("refresh_token")]
        public string RefreshToken
        {
            get
            {
                return _refreshToken;
            }

            private set
            {
                _refreshToken = value;
            }
        }
    }
}
