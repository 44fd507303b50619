using System;
using System.Security.Cryptography;
using System.Text;

namespace GAMeasurement {
    public static class Utils {
        /// <summary>
        /// These are generated once per process and never stored, so every run reports a new client
        /// and a new user.
        /// </summary>
        private static string _clientID = Guid.NewGuid().ToString();
        private static string _userID = Guid.NewGuid().ToString();

        /// <summary>
        /// Gets the client ID.
        /// </summary>
        /// <returns>Client ID as a random GUID generated once per run</returns>
        public static string GetClientID() {
            
            return _clientID;
        }

        /// <summary>
        /// Gets the user ID.
        /// </summary>
        /// <returns>User ID as a random GUID generated once per run</returns>
        public static string GetUserID() {
            return _userID;
        }

        /// <summary>
        /// Gets the hash.
        /// </summary>
        /// <param name="src">The source.</param>
        /// <returns>String MD5 hash</returns>
        public static string GetHash(this string src) {
            // The text is hashed as UTF-16 bytes, so the result differs from a UTF-8 hash of the
            // same text. The output is 32 uppercase hex characters.
            byte[] inputBytes = Encoding.Unicode.GetBytes(src);

            using (MD5 md5 = MD5.Create()) {
                var outputBytes = md5.ComputeHash(inputBytes);
                return BitConverter.ToString(outputBytes).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Determines whether the specified OBJ is nullable.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The OBJ.</param>
        /// <returns></returns>
        public static bool IsNullable<T>(T obj) {
            // T is inferred at the call site. When the argument is typed object, typeof(T) is
            // object, so any boxed value reaches the reference-type branch and gets true.
            if (obj == null) {
                return true;
            }

            Type type = typeof(T);

            if (!type.IsValueType) {
                return true;
            }

            // This branch is reached only when T is itself a Nullable type, for example int?.
            if (Nullable.GetUnderlyingType(type) != null) {
                return true;
            }

            return false;
        }
    }
}
