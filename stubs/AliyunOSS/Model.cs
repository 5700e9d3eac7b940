// Stand-in for the Aliyun OSS SDK (Aliyun.OSS): the request, result and settings types that the xLua
// wrapper AliyunOSSOssClientWrap names, with the members the local OssClient (OssClient.cs) reads and fills.
using System;
using System.Collections.Generic;
using System.IO;

namespace Aliyun.OSS.Common
{
    /// <summary>Client settings; the local client has no connection to tune.</summary>
    public class ClientConfiguration
    {
        public int MaxErrorRetry { get; set; } = 3;
        public int ConnectionTimeout { get; set; } = -1;
    }

    /// <summary>An error answered by the service, with its code (NoSuchBucket, NoSuchKey, ...).</summary>
    public class OssException : Exception
    {
        public string ErrorCode { get; }
        public OssException(string errorCode, string message) : base(errorCode + ": " + message) { ErrorCode = errorCode; }
    }
}

namespace Aliyun.OSS.Common.Authentication
{
    public interface ICredentials
    {
        string AccessKeyId { get; }
        string AccessKeySecret { get; }
        string SecurityToken { get; }
    }

    public interface ICredentialsProvider
    {
        void SetCredentials(ICredentials creds);
        ICredentials GetCredentials();
    }

    public class DefaultCredentials : ICredentials
    {
        public string AccessKeyId { get; }
        public string AccessKeySecret { get; }
        public string SecurityToken { get; }
        public DefaultCredentials(string accessKeyId, string accessKeySecret, string securityToken)
        {
            AccessKeyId = accessKeyId; AccessKeySecret = accessKeySecret; SecurityToken = securityToken;
        }
    }

    public class DefaultCredentialsProvider : ICredentialsProvider
    {
        ICredentials creds;
        public DefaultCredentialsProvider(ICredentials creds) { this.creds = creds; }
        public void SetCredentials(ICredentials creds) => this.creds = creds;
        public ICredentials GetCredentials() => creds;
    }
}

namespace Aliyun.OSS
{
    public enum CannedAccessControlList { Private, PublicRead, PublicReadWrite, Default }
    public enum SignHttpMethod { Get, Delete, Head, Post, Put }
    public enum RuleStatus { Enabled, Disabled }

    public class Bucket
    {
        public string Name { get; }
        public DateTime CreationDate { get; }
        public Bucket(string name, DateTime creationDate) { Name = name; CreationDate = creationDate; }
        public override string ToString() => "OSSBucket [Name=" + Name + "]";
    }

    public class AccessControlList
    {
        public CannedAccessControlList ACL { get; internal set; }
    }

    public class ListBucketsRequest
    {
        public string Prefix { get; set; }
        public string Marker { get; set; }
        public int? MaxKeys { get; set; }
    }

    public class ListBucketsResult
    {
        public IEnumerable<Bucket> Buckets { get; internal set; }
        public bool? IsTruncated { get; internal set; }
        public string NextMaker { get; internal set; }
    }

    public class SetBucketAclRequest
    {
        public string BucketName { get; }
        public CannedAccessControlList ACL { get; }
        public SetBucketAclRequest(string bucketName, CannedAccessControlList acl) { BucketName = bucketName; ACL = acl; }
    }

    public class CORSRule
    {
        public IList<string> AllowedOrigins { get; set; } = new List<string>();
        public IList<string> AllowedMethods { get; set; } = new List<string>();
        public IList<string> AllowedHeaders { get; set; } = new List<string>();
        public IList<string> ExposeHeaders { get; set; } = new List<string>();
        public int MaxAgeSeconds { get; set; }
        public void AddAllowedOrigin(string origin) => AllowedOrigins.Add(origin);
        public void AddAllowedMethod(string method) => AllowedMethods.Add(method);
    }

    public class SetBucketCorsRequest
    {
        public string BucketName { get; }
        public IList<CORSRule> CORSRules { get; set; } = new List<CORSRule>();
        public SetBucketCorsRequest(string bucketName) { BucketName = bucketName; }
        public void AddCORSRule(CORSRule rule) => CORSRules.Add(rule);
    }

    public class SetBucketLoggingRequest
    {
        public string BucketName { get; }
        public string TargetBucket { get; }
        public string TargetPrefix { get; }
        public SetBucketLoggingRequest(string bucketName, string targetBucket, string targetPrefix) { BucketName = bucketName; TargetBucket = targetBucket; TargetPrefix = targetPrefix; }
    }

    public class BucketLoggingResult
    {
        public string TargetBucket { get; internal set; }
        public string TargetPrefix { get; internal set; }
    }

    public class SetBucketWebsiteRequest
    {
        public string BucketName { get; }
        public string IndexDocument { get; }
        public string ErrorDocument { get; }
        public SetBucketWebsiteRequest(string bucketName, string indexDocument, string errorDocument) { BucketName = bucketName; IndexDocument = indexDocument; ErrorDocument = errorDocument; }
    }

    public class BucketWebsiteResult
    {
        public string IndexDocument { get; internal set; }
        public string ErrorDocument { get; internal set; }
    }

    public class SetBucketRefererRequest
    {
        public string BucketName { get; }
        public IList<string> RefererList { get; }
        public bool AllowEmptyReferer { get; }
        public SetBucketRefererRequest(string bucketName, IEnumerable<string> refererList, bool allowEmptyReferer = true)
        {
            BucketName = bucketName; RefererList = new List<string>(refererList ?? new string[0]); AllowEmptyReferer = allowEmptyReferer;
        }
    }

    public class RefererConfiguration
    {
        public bool AllowEmptyReferer { get; internal set; } = true;
        public IList<string> RefererList { get; internal set; } = new List<string>();
    }

    public class LifecycleRule
    {
        public string ID { get; set; }
        public string Prefix { get; set; }
        public RuleStatus Status { get; set; }
        public int? ExpirationDays { get; set; }
    }

    public class SetBucketLifecycleRequest
    {
        public string BucketName { get; }
        public IList<LifecycleRule> LifecycleRules { get; set; } = new List<LifecycleRule>();
        public SetBucketLifecycleRequest(string bucketName) { BucketName = bucketName; }
        public void AddLifecycleRule(LifecycleRule rule) => LifecycleRules.Add(rule);
    }

    public class ObjectMetadata
    {
        public string ContentType { get; set; }
        public long ContentLength { get; set; }
        public string CacheControl { get; set; }
        public string ContentDisposition { get; set; }
        public string ContentEncoding { get; set; }
        public string ETag { get; internal set; }
        public DateTime LastModified { get; internal set; }
        public IDictionary<string, string> UserMetadata { get; } = new Dictionary<string, string>();
        /// <summary>
        /// Here a header goes into UserMetadata; in the SDK, AddHeader sets an HTTP header, which
        /// is kept apart from user metadata.
        /// </summary>
        public void AddHeader(string key, string value) => UserMetadata[key] = value;
    }

    public class OssObjectSummary
    {
        public string BucketName { get; internal set; }
        public string Key { get; internal set; }
        public string ETag { get; internal set; }
        public long Size { get; internal set; }
        public DateTime LastModified { get; internal set; }
    }

    public class ListObjectsRequest
    {
        public string BucketName { get; set; }
        public string Prefix { get; set; }
        public string Marker { get; set; }
        public int? MaxKeys { get; set; }
        public string Delimiter { get; set; }
        public ListObjectsRequest(string bucketName) { BucketName = bucketName; }
    }

    public class ObjectListing
    {
        public string BucketName { get; internal set; }
        public string Prefix { get; internal set; }
        public string Marker { get; internal set; }
        public string NextMarker { get; internal set; }
        public int MaxKeys { get; internal set; }
        public string Delimiter { get; internal set; }
        public bool IsTruncated { get; internal set; }
        public IEnumerable<OssObjectSummary> ObjectSummaries { get; internal set; }
        public IEnumerable<string> CommonPrefixes { get; internal set; }
    }

    public class PutObjectResult
    {
        public string ETag { get; internal set; }
    }

    public class AppendObjectRequest
    {
        public string BucketName { get; set; }
        public string Key { get; set; }
        public Stream Content { get; set; }
        public long Position { get; set; }
        public ObjectMetadata ObjectMetadata { get; set; }
        public AppendObjectRequest(string bucketName, string key) { BucketName = bucketName; Key = key; }
    }

    public class AppendObjectResult
    {
        public long NextAppendPosition { get; internal set; }
        public string ETag { get; internal set; }
    }

    public class OssObject : IDisposable
    {
        public string BucketName { get; internal set; }
        public string Key { get; internal set; }
        public Stream Content { get; internal set; }
        public ObjectMetadata Metadata { get; internal set; }
        public void Dispose() => Content?.Dispose();
    }

    public class GetObjectRequest
    {
        public string BucketName { get; set; }
        public string Key { get; set; }
        internal long rangeStart = -1, rangeEnd = -1;
        public GetObjectRequest(string bucketName, string key) { BucketName = bucketName; Key = key; }
        /// <summary>Bytes start..end inclusive; -1 leaves that end open.</summary>
        public void SetRange(long start, long end) { rangeStart = start; rangeEnd = end; }
    }

    public class DeleteObjectsRequest
    {
        public string BucketName { get; }
        public IList<string> Keys { get; }
        public bool Quiet { get; }
        public DeleteObjectsRequest(string bucketName, IList<string> keys, bool quiet = true) { BucketName = bucketName; Keys = keys; Quiet = quiet; }
    }

    public class DeleteObjectsResult
    {
        /// <summary>The keys deleted; empty in quiet mode.</summary>
        public string[] Keys { get; internal set; }
    }

    public class CopyObjectRequest
    {
        public string SourceBucketName { get; set; }
        public string SourceKey { get; set; }
        public string DestinationBucketName { get; set; }
        public string DestinationKey { get; set; }
        /// <summary>When set, the copy gets these metadata instead of the source's.</summary>
        public ObjectMetadata NewObjectMetadata { get; set; }
        public CopyObjectRequest(string sourceBucketName, string sourceKey, string destinationBucketName, string destinationKey)
        {
            SourceBucketName = sourceBucketName; SourceKey = sourceKey; DestinationBucketName = destinationBucketName; DestinationKey = destinationKey;
        }
    }

    public class CopyObjectResult
    {
        public string ETag { get; internal set; }
        public DateTime LastModified { get; internal set; }
    }

    public class SetObjectAclRequest
    {
        public string BucketName { get; }
        public string Key { get; }
        public CannedAccessControlList ACL { get; }
        public SetObjectAclRequest(string bucketName, string key, CannedAccessControlList acl) { BucketName = bucketName; Key = key; ACL = acl; }
    }

    public class GeneratePresignedUriRequest
    {
        public string BucketName { get; set; }
        public string Key { get; set; }
        public SignHttpMethod Method { get; set; }
        public DateTime Expiration { get; set; } = DateTime.Now.AddMinutes(15);
        public GeneratePresignedUriRequest(string bucketName, string key, SignHttpMethod method = SignHttpMethod.Get) { BucketName = bucketName; Key = key; Method = method; }
    }

    /// <summary>Conditions of a browser POST upload policy.</summary>
    public class PolicyConditions
    {
        internal readonly List<string> items = new List<string>();
        public void AddConditionItem(string name, string value) => items.Add("{\"" + name + "\":\"" + value + "\"}");
        public void AddConditionItem(string name, long min, long max) => items.Add("[\"" + name + "\"," + min + "," + max + "]");
    }

    public class MultipartUpload
    {
        public string Key { get; internal set; }
        public string UploadId { get; internal set; }
        public DateTime Initiated { get; internal set; }
    }

    public class ListMultipartUploadsRequest
    {
        public string BucketName { get; }
        public string Prefix { get; set; }
        public ListMultipartUploadsRequest(string bucketName) { BucketName = bucketName; }
    }

    public class MultipartUploadListing
    {
        public string BucketName { get; internal set; }
        public IEnumerable<MultipartUpload> MultipartUploads { get; internal set; }
    }

    public class InitiateMultipartUploadRequest
    {
        public string BucketName { get; }
        public string Key { get; }
        public ObjectMetadata ObjectMetadata { get; set; }
        public InitiateMultipartUploadRequest(string bucketName, string key, ObjectMetadata objectMetadata = null) { BucketName = bucketName; Key = key; ObjectMetadata = objectMetadata; }
    }

    public class InitiateMultipartUploadResult
    {
        public string BucketName { get; internal set; }
        public string Key { get; internal set; }
        public string UploadId { get; internal set; }
    }

    public class AbortMultipartUploadRequest
    {
        public string BucketName { get; }
        public string Key { get; }
        public string UploadId { get; }
        public AbortMultipartUploadRequest(string bucketName, string key, string uploadId) { BucketName = bucketName; Key = key; UploadId = uploadId; }
    }

    public class PartETag
    {
        public int PartNumber { get; set; }
        public string ETag { get; set; }
        public PartETag(int partNumber, string eTag) { PartNumber = partNumber; ETag = eTag; }
    }

    public class UploadPartRequest
    {
        public string BucketName { get; }
        public string Key { get; }
        public string UploadId { get; }
        public int? PartNumber { get; set; }
        public long? PartSize { get; set; }
        public Stream InputStream { get; set; }
        public UploadPartRequest(string bucketName, string key, string uploadId) { BucketName = bucketName; Key = key; UploadId = uploadId; }
    }

    public class UploadPartResult
    {
        public int PartNumber { get; internal set; }
        public string ETag { get; internal set; }
        public PartETag PartETag => new PartETag(PartNumber, ETag);
    }

    public class UploadPartCopyRequest
    {
        public string TargetBucket { get; }
        public string TargetKey { get; }
        public string SourceBucket { get; }
        public string SourceKey { get; }
        public string UploadId { get; }
        public int? PartNumber { get; set; }
        public long? BeginIndex { get; set; }
        public long? PartSize { get; set; }
        public UploadPartCopyRequest(string targetBucket, string targetKey, string sourceBucket, string sourceKey, string uploadId)
        {
            TargetBucket = targetBucket; TargetKey = targetKey; SourceBucket = sourceBucket; SourceKey = sourceKey; UploadId = uploadId;
        }
    }

    public class UploadPartCopyResult
    {
        public int PartNumber { get; internal set; }
        public string ETag { get; internal set; }
        public PartETag PartETag => new PartETag(PartNumber, ETag);
    }

    public class Part
    {
        public int PartNumber { get; internal set; }
        public string ETag { get; internal set; }
        public long Size { get; internal set; }
        public DateTime LastModified { get; internal set; }
    }

    public class ListPartsRequest
    {
        public string BucketName { get; }
        public string Key { get; }
        public string UploadId { get; }
        public ListPartsRequest(string bucketName, string key, string uploadId) { BucketName = bucketName; Key = key; UploadId = uploadId; }
    }

    public class PartListing
    {
        public string BucketName { get; internal set; }
        public string Key { get; internal set; }
        public string UploadId { get; internal set; }
        public IEnumerable<Part> Parts { get; internal set; }
    }

    public class CompleteMultipartUploadRequest
    {
        public string BucketName { get; }
        public string Key { get; }
        public string UploadId { get; }
        public IList<PartETag> PartETags { get; } = new List<PartETag>();
        public CompleteMultipartUploadRequest(string bucketName, string key, string uploadId) { BucketName = bucketName; Key = key; UploadId = uploadId; }
    }

    public class CompleteMultipartUploadResult
    {
        public string BucketName { get; internal set; }
        public string Key { get; internal set; }
        public string ETag { get; internal set; }
    }
}
