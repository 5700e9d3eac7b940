/*
 * Signs an HTTP request with the AWS Signature Version 4 scheme and returns the headers to send. A
 * caller fills the fields of one AWSV4Auth instance, through GetAwsv4Sign or an object
 * initializer, and then calls getHeaders. getHeaders builds the canonical request, hashes it into
 * the string to sign, derives a signing key from the secret and the scope, and signs the string
 * with HMAC-SHA256 under that key. prepareCanonicalRequest must run before
 * buildAuthorizationString, because it stores the signed-header list that the Authorization value
 * quotes. An instance holds the state of a single request.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sdk
{
    public class AWSV4Auth
    {
        private string accessKeyID;
        private string secretAccessKey;
        private string regionName;
        private string serviceName;
        private string httpMethodName;
        private string canonicalURI;
        /// <summary>
        /// Query parameters for the canonical request, filled by GetAwsv4Sign from its JSON
        /// argument and emitted in the dictionary's enumeration order.
        /// </summary>
        private Dictionary<string, string> queryParametes = new Dictionary<string, string>();
        /// <summary>
        /// Headers to sign; getHeaders puts x-amz-date here, and each entry becomes both a
        /// canonical header line and a SignedHeaders name.
        /// </summary>
        private Dictionary<string, string> awsHeaders = new Dictionary<string, string>();
        private string payload;
        private string HMACAlgorithm = "AWS4-HMAC-SHA256";
        private string aws4Request = "aws4_request";
        private bool debug;
        /// <summary>
        /// Semicolon-joined header names, written by prepareCanonicalRequest and later read by
        /// buildAuthorizationString.
        /// </summary>
        private string strSignedHeader;
        /// <summary>
        /// Full request timestamp: sent as the x-amz-date header and placed on the second line of
        /// the string to sign.
        /// </summary>
        private string xAmzDate;
        /// <summary>
        /// Credential scope date in yyyyMMdd form, the format getDate produces; it feeds the scope,
        /// the signing-key chain and the Credential field.
        /// </summary>
        private string currentDate;

        // 签名
        public static void Test()
        {
            // Signs a fixed sample request end to end and discards the returned headers.
            string service = "/api/market/game/v1/nft/games/action";
            // 密钥
            string signatureKey = "YOUR_SECRET_KEY";
            string xAmzDate = "20220505T122204Z";
            string currentDate = "20220301";
            string accesskey = "AKIDEXAMPLE";
            string region = "us-east-1";
            string serviceName = "service";
            string method = "POST";
            string body;
            body =
                "{\"requestId\":\"1234123412221111111125\",\"gameActionParams\":[{\"action\":\"mint\",\"item\":{\"type\":123,\"uid\":1,\"image\":\"https://gimg2.baidu.com/image_search/src=http%3A%2F%2Fimg.jinse.com%2F5391581_image3.png&refer=http%3A%2F%2Fimg.jinse.com&app=2002&size=f9999,10000&q=a80&n=0&g=0n&fmt=auto?sec=1650079568&t=1090f1b674f84d04642cb328dcb98d9e\",\"name\":\"衣服x\",\"description\":\"橙色衣服\",\"regionId\":1,\"roleId\":33,\"attributes\":{\"护具\":\"111\"},\"itemId\":123123,\"worldRealm\":\"电信一区\",\"realm\":\"角色所属区ID\"}},{\"action\":\"burn\",\"item\":{\"uid\":1,\"nftId\":\"1\",\"amount\":3}},{\"action\":\"burn\",\"item\":{\"uid\":12,\"nftId\":\"965641781182902273\",\"amount\":1}},{\"action\":\"update\",\"item\":{\"nftId\":\"101\",\"costTokens\":[{\"address\":\"0x82u923k2h3k2323\",\"tokenId\":\"1001\",\"amount\":1,\"type\":2},{\"address\":\"0x82u923k2h3k2323\",\"tokenId\":\"100\",\"amount\":2,\"type\":2}],\"attributes\":{\"Magic\":\"6666\",\"Attack\":\"9999\",\"Strength\":\"1200\"},\"uid\":\"10000111\"}}]}";
            new AWSV4Auth
            {
                accessKeyID = accesskey,
                secretAccessKey = signatureKey,
                xAmzDate = xAmzDate,
                currentDate = currentDate,
                regionName = region,
                serviceName = serviceName,
                canonicalURI = service,
                httpMethodName = method,
                payload = body,
            }.getHeaders();
        }

        /// <summary>
        /// param is optional JSON text whose top-level pairs become query parameters; the other
        /// arguments are copied into a fresh instance, which is then signed once.
        /// </summary>
        public static Dictionary<string, string> GetAwsv4Sign(string param, string body, string uri, string method, string xAmzDate, string currentDate, string accessKeyId, string secretKey, string region, string service)
        {
            var aws4sign = new AWSV4Auth();

            aws4sign.accessKeyID = accessKeyId;
            aws4sign.secretAccessKey = secretKey;
            aws4sign.xAmzDate = xAmzDate;
            aws4sign.currentDate = currentDate;
            aws4sign.regionName = region;
            aws4sign.serviceName = service;
            aws4sign.canonicalURI = uri;
            aws4sign.payload = body;
            aws4sign.httpMethodName = method;

            if (!string.IsNullOrEmpty(param))
            {
                // A repeated key overwrites the earlier value, because the assignment uses the
                // indexer rather than Add.
                var data = SimpleJSON.JSON.Parse(param);
                foreach (var node in data.Linq)
                {
                    aws4sign.queryParametes[node.Key] = node.Value;
                }
            }

            return aws4sign.getHeaders();
        }

        public Dictionary<string, string> getHeaders()
        {
            // Add throws on a duplicate key, so a second getHeaders call on the same instance
            // raises ArgumentException.
            this.awsHeaders.Add("x-amz-date", this.xAmzDate);

            string canonicalURL = this.prepareCanonicalRequest();

            string stringToSign = this.prepareStringToSign(canonicalURL);

            string signature = this.calculateSignature(stringToSign);
            // When a signature is produced, the caller receives exactly these two headers; the
            // null branch runs only if calculateSignature returns null.
            if (signature != null)
            {
                return new Dictionary<string, string>
                {
                    { "x-amz-date", xAmzDate },
                    { "Authorization", this.buildAuthorizationString(signature) }
                };
            }

            return null;
        }

        private string buildAuthorizationString(string strSignature)
        {
            // The credential scope date is currentDate, the date of the string to sign and the
            // signing key, so the server rebuilds the same scope.
            return this.HMACAlgorithm + " " + "Credential=" + this.accessKeyID + "/" + this.currentDate + "/" + this.regionName + "/" + this.serviceName + "/" + this.aws4Request + ", " + "SignedHeaders=" + this.strSignedHeader + ", " + "Signature=" + strSignature;
        }

        /// <summary>
        /// Gives the current UTC day as eight digits, the same form as currentDate.
        /// </summary>
        public static String getDate()
        {
            return DateTime.UtcNow.ToString("yyyyMMdd");
        }

        protected static char[] hexArray = "0123456789ABCDEF".ToArray();


        /// <summary>
        /// Encodes both key and message with the given encoding and returns the MAC as 64 lowercase
        /// hex characters.
        /// </summary>
        private static string HMACSHA256(string message, string secret, System.Text.Encoding encoding)
        {
            byte[] signingKey        = encoding.GetBytes(secret);
            byte[] bytedMsg          = encoding.GetBytes(message);
            using(var HMAC_SHA256    = new System.Security.Cryptography.HMACSHA256(signingKey))
            {
                byte[] hashVal       = HMAC_SHA256.ComputeHash(bytedMsg);
                var sb               = new System.Text.StringBuilder();
                foreach(var b        in hashVal)
                    sb.Append(b.ToString("X2"));
                string encodedString = sb.ToString().ToLower();
                return encodedString;
            }
        }
        
        // 签名算法中使用到的secretAccessKey、date、regionName、serviceName、aws4_request，都需要转成未签名的字节数组，然后才做运算。
        private byte[] HmacSHA256(byte[] key, string data, System.Text.Encoding encoding)
        {
            byte[] bytedMsg = encoding.GetBytes(data);
            using (var HMAC_SHA256 = new System.Security.Cryptography.HMACSHA256(key))
            {
                byte[] hashVal = HMAC_SHA256.ComputeHash(bytedMsg);
                return hashVal;
            }
        }

        // 构建签名key
        // 具体构建的方式逻辑如下：
        //
        // secretKey = "AWS4" + secretAccessKey
        // kDate = HmacSHA256(secretKey, date)
        // kRegion = HmacSHA256(kDate, regionName)
        // kService = HmacSHA256(kRegion, serviceName)
        // kSigning = HmacSHA256(kService, "aws4_request")
        private byte[] getSignatureKey(string key, string date, string regionName, string serviceName)
        {
            // The literal prefix and the secret are joined before encoding, so the first key is
            // the UTF-8 bytes of "AWS4" plus the secret.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes("AWS4" + key);
            var   secretKey = bytes;
            var  kDate       = HmacSHA256(secretKey, date, System.Text.Encoding.UTF8);
            var  kRegion     = HmacSHA256(kDate, regionName, System.Text.Encoding.UTF8);
            var  kService    = HmacSHA256(kRegion, serviceName, System.Text.Encoding.UTF8);
            var signing = HmacSHA256(kService, aws4Request, System.Text.Encoding.UTF8);
            return signing;
        }

        // 由expectedBody、expectedQueryParameters、expectedHeaders组合出来的，用来做签名最主要的对象之一，这里将其命名为canonical request
        // sample : POST /lala/hello lala:123 \n a=2&b=2 \n content-length:33 content-type:json \n content-type;host \n HexEncode(Hash(RequestPayload))

        private string calculateSignature(string stringToSign)
        {
            // canonical request最终计算出来的字符串，取名为signature。
            // calculateSignature时，signingKey和stringToSign都是计算完成的。
            // 对secretKey，date，region，service，aws4_request，canonical string分别进行了下面工作：
            // 转换成字节数组。
            // 取Hash。
            // 转换为16进制字符串，正是我们看到的最常见的格式
            byte[] signingKey = getSignatureKey(this.secretAccessKey, this.currentDate, this.regionName, this.serviceName);
            // The final MAC uses the derived signing key, never the raw secret.
            var   hmacToken = HmacSHA256(signingKey, stringToSign, System.Text.Encoding.UTF8);
            // 32 bytes become 64 lowercase hex characters, the form that buildAuthorizationString
            // puts after Signature=.
            string signature = bytesToHex(hmacToken, true);
            return signature;
        }


        private string bytesToHex(byte[] hash, bool lowercase = true)
        {
            var result = new System.Text.StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte gives exactly two digits, for example 0x0f gives "0f" or "0F"; the
                // invariant culture keeps the output independent of locale.
                result.Append(hash[i].ToString(lowercase ? "x2" : "X2", System.Globalization.CultureInfo.InvariantCulture));
            }
            return result.ToString();
        }

        /// <summary>
        /// Produces four newline-separated lines with no trailing newline: the algorithm, the
        /// timestamp, the scope, and the hex SHA-256 of the canonical request.
        /// </summary>
        private string prepareStringToSign(string canonicalURL)
        {
            var stringToSign = "";
            stringToSign = this.HMACAlgorithm + "\n";
            stringToSign = stringToSign + this.xAmzDate + "\n";
            stringToSign = stringToSign + this.currentDate + "/" + this.regionName + "/" + this.serviceName + "/" + this.aws4Request + "\n";
            stringToSign += generateHex(canonicalURL, System.Text.Encoding.UTF8);
            return stringToSign;
        }

        /// <summary>
        /// Builds method, URI, query, header lines, a blank line, signed-header names and payload
        /// hash; with only x-amz-date it reads "POST\n/path\n\nx-amz-date:T\n\nx-amz-date\nHASH".
        /// </summary>
        private string prepareCanonicalRequest()
        {
            var canonicalURL = new System.Text.StringBuilder("");
            canonicalURL.Append(this.httpMethodName).Append("\n");

            // A null, empty or whitespace-only URI becomes "/", and the result is stored back into
            // the field.
            this.canonicalURI = this.canonicalURI == null || this.canonicalURI.Trim().Equals("") ? "/" : this.canonicalURI;
            canonicalURL.Append(this.canonicalURI).Append("\n");

            var queryString = new System.Text.StringBuilder("");
            if (this.queryParametes != null && this.queryParametes.Count > 0)
            {
                foreach (var kvp      in this.queryParametes)
                    queryString.Append(kvp.Key).Append("=").Append(encodeParameter(kvp.Value)).Append("&");
                // Drops the separator after the last pair, so no "&" is left at the end of the
                // string.
                queryString.Remove(queryString.Length - 1, 1); //Remove last &
                queryString.Append("\n");
            }
            else
            {
                // An empty query still takes up its line, so the following lines stay in their
                // expected positions.
                queryString.Append("\n");
            }
            canonicalURL.Append(queryString);

            var    signedHeaders = new System.Text.StringBuilder("");
            string     key,         value;

            if (this.awsHeaders != null && this.awsHeaders.Count > 0)
            {
                foreach (var kvp in this.awsHeaders)
                {
                    key   = kvp.Key;
                    value = kvp.Value;
                    signedHeaders.Append(key).Append(";");
                    canonicalURL.Append(key).Append(":").Append(value).Append("\n");
                }

                // This extra newline ends the header block, giving the blank line between the
                // header lines and the signed-header list.
                canonicalURL.Append("\n");
            }
            else
            {
                canonicalURL.Append("\n");
            }

            // Cuts the trailing ";", as in "x-amz-date;" becoming "x-amz-date"; an empty header
            // set would make Substring throw, but getHeaders always adds one header first.
            this.strSignedHeader = signedHeaders.ToString().Substring(0, signedHeaders.Length - 1);
            canonicalURL.Append(this.strSignedHeader).Append("\n");

            // A null payload is hashed as the empty string, so a request without a body still gets
            // a hash line.
            this.payload = this.payload == null ? "" : this.payload;
            canonicalURL.Append(generateHex(this.payload, System.Text.Encoding.UTF8));
            return canonicalURL.ToString();
        }


        private string encodeParameter(string param)
        {
            return System.Net.WebUtility.UrlEncode(param);
        }
        /// <summary>
        /// Returns the SHA-256 of the encoded string as 64 lowercase hex characters.
        /// </summary>
        private string generateHex(string s, System.Text.Encoding encode)
        {
            byte[] sourceBytes = encode.GetBytes(s);
            byte[] hashBytes   = new System.Security.Cryptography.SHA256Managed().ComputeHash(sourceBytes);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
                sb.Append(string.Format("{0:X2} ", hashBytes[i]));

            // Trimming, lowercasing and removing the spaces turns "AB 0F " into "ab0f".
            return sb.ToString().Trim().ToLower().Replace(" ", "");
        }
    }
}
