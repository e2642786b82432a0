/*
 * Bouncy Castle builds a self-signed RSA certificate that .NET can then use together with its
 * private key. CreateCertificate makes the key pair and the certificate. SaveToStream packs both
 * into a password-protected PKCS#12 store, and CreateX509Certificate2 chains the two through an
 * in-memory buffer. The key pair leaves CreateCertificate through an out parameter because the
 * returned certificate holds only the public key.
 */
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using System.IO;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;

namespace DravoDex.Net.System.Security
{
    public class CertificateGenerator
    {
        public static X509Certificate CreateCertificate(string subjectName, out AsymmetricCipherKeyPair keyPair)
        {
            // RSAキーペアを生成する
            var rsaKeyPairGenerator = new RsaKeyPairGenerator();
            // Key material comes from a SecureRandom backed by CryptoApiRandomGenerator; 2048 is
            // the RSA modulus size in bits.
            rsaKeyPairGenerator.Init(new KeyGenerationParameters(new SecureRandom(new CryptoApiRandomGenerator()), 2048)); // 鍵長は2048を推奨
            keyPair = rsaKeyPairGenerator.GenerateKeyPair();

            // 証明書ジェネレーター
            var certGenerator = new X509V3CertificateGenerator();
            // Subject and issuer get the same name, which makes the certificate self-signed:
            // subjectName "localhost" gives CN=localhost for both. The serial below is a 120-bit
            // probable prime from System.Random. Validity runs from seven days before now to one
            // hundred years after.
            var certName = new X509Name("CN=" + subjectName);

            // 証明書ジェネレーターの設定
            var serialNo = BigInteger.ProbablePrime(120, new Random()); // 適当な証明書IDを生成する
            // シリアル番号
            certGenerator.SetSerialNumber(serialNo);
            // サブジェクト
            certGenerator.SetSubjectDN(certName);
            // 発行者
            certGenerator.SetIssuerDN(certName);
            // 有効期限
            certGenerator.SetNotAfter(DateTime.Now.AddYears(100));
            // 有効期限開始（証明書に時間のずれがあると検証に失敗するため、マージンを大きめに取る）
            certGenerator.SetNotBefore(DateTime.Now.Subtract(new TimeSpan(7, 0, 0, 0)));
            // 証明書に公開鍵を設定する
            certGenerator.SetPublicKey(keyPair.Public);
            // 証明書に拡張属性（Authority Key Identifier, Extended Key Usage）を設定する
            certGenerator.AddExtension(X509Extensions.AuthorityKeyIdentifier.Id, false, new AuthorityKeyIdentifier(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(keyPair.Public), new GeneralNames(new GeneralName(certName)), serialNo));
            // Both extensions are non-critical. The Authority Key Identifier just above names this
            // certificate's own public key, name and serial, so it points back at itself. Server
            // authentication is the only extended key usage.
            certGenerator.AddExtension(X509Extensions.ExtendedKeyUsage.Id, false, new ExtendedKeyUsage(KeyPurposeID.IdKPServerAuth)); // サーバー認証用途

            // 証明書を生成する
            var certificate = certGenerator.Generate(new Asn1SignatureFactory(PkcsObjectIdentifiers.Sha256WithRsaEncryption.Id, keyPair.Private));

            return certificate;
        }

        /// <summary>
        /// certAlias names both the certificate entry and the key entry, and the key's chain is
        /// just this one certificate. password must be non-null because ToCharArray is called on
        /// it. The stream is written but neither rewound nor closed.
        /// </summary>
        public static void SaveToStream(Stream outputStream, X509Certificate cert, AsymmetricCipherKeyPair certKeyPair, string certAlias, string password)
        {
            // 保存用のPKCS#12ファイル（証明書+秘密鍵）を作る
            var store = new Pkcs12Store();
            var certEntry = new X509CertificateEntry(cert);
            store.SetCertificateEntry(certAlias, certEntry); // 証明書を書き込む
            store.SetKeyEntry(certAlias, new AsymmetricKeyEntry(certKeyPair.Private), new[] { certEntry }); // 秘密鍵を書き込む
            store.Save(outputStream, password.ToCharArray(), new SecureRandom(new CryptoApiRandomGenerator()));
        }

        /// <summary>
        /// subjectName becomes the certificate CN, while commonName is used only as the PKCS#12
        /// alias; the same password protects the store and opens it again.
        /// </summary>
        public static X509Certificate2 CreateX509Certificate2(string subjectName, string commonName, string password)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                AsymmetricCipherKeyPair keyPair;
                var cert = CreateCertificate(subjectName, out keyPair);
                SaveToStream(ms, cert, keyPair, commonName, password);

                // ToArray copies the whole buffer whatever the position, so no rewind is needed;
                // loading from PKCS#12 bytes gives the X509Certificate2 its private key.
                X509Certificate2 cert2 = new X509Certificate2(ms.ToArray(), password);

                return cert2;
            }
        }
    }
}
