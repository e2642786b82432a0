/*
 * Maps T_PHONE_NUMBER_BACKUP rows keyed by ROOM_ID and BACKUP_DT together, so one room can hold
 * several backups told apart by BACKUP_DT.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting.DbVersions._0500_0045
{
    [Table("T_PHONE_NUMBER_BACKUP")]
    public class T_PHONE_NUMBER_BACKUP : INorveviaDbEntityLight
    {
        [Column(nameof(ROOM_ID))]
        [Key]
        public long ROOM_ID { get; set; }
        /// <summary>
        /// BACKUP_DT is a double, so a key lookup must pass exactly the stored value.
        /// </summary>
        [Column(nameof(BACKUP_DT))]
        [Key]
        public double BACKUP_DT { get; set; }
        [Column(nameof(PHONE_NUMBER_TEXT))]
        public string PHONE_NUMBER_TEXT { get; set; } = "";
        [Column(nameof(PHONE_NUMBER_CIPHER_TEXT))]
        public string PHONE_NUMBER_CIPHER_TEXT { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(ROOM_ID), nameof(BACKUP_DT) };
    }
}
