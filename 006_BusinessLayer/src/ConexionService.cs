/*
 * Keeps per-session connection records. Add stamps the start time and stores a record, and
 * GetBySession looks one up by its session key. GetByIdUser and Delete each remove the first
 * matching record through the repository that the base GenericService also receives. Lookups take
 * the first match from GetAll, so with duplicate keys each call returns or removes only one
 * record.
 */
using AutoMapper;
using BusinessLayer.Generico;
using Domain;
using DataLayer;
using System;
using System.Linq;
using System.Threading.Tasks;


namespace BusinessLayer
{
    public class ConexionService : GenericService<Conexion>, IConexionService
    {
        private readonly IConexionRepository _conexionRepository;
        private readonly IMapper _mapper;

        public ConexionService(IConexionRepository conexionRepository, IMapper mapper) : base(conexionRepository)
        {
            _conexionRepository = conexionRepository;
            _mapper = mapper;
        }

        public async Task Add(Conexion conexion)
        {
            // The -5 hour offset only changes the stated offset, so after ToUniversalTime
            // FechaInicio holds the same UTC instant as DateTimeOffset.UtcNow.
            var now = DateTimeOffset.Now.ToOffset(TimeSpan.FromHours(-5));

            conexion.FechaInicio = now.ToUniversalTime();
            await _conexionRepository.Add(conexion);
        }

        public async Task<Conexion> GetBySession(string sessionKey)
        {
            var data = _conexionRepository.GetAll().Where(x => x.SessionKey == sessionKey).FirstOrDefault();

            return data;
        }

        public async Task<Conexion> GetByIdUser(Guid idUser)
        {
            // Returns the user's first record after deleting it, so a repeated call finds the next
            // record or null.
            var data = _conexionRepository.GetAll().Where(x => x.IdUsuario == idUser).FirstOrDefault();
            if (data != null)
            {
                await _conexionRepository.Delete((Guid)data.Id);
            }

            return data;
        }

        public async Task Delete(Conexion conexion)
        {
            var data = _conexionRepository.GetAll().Where(x => x.SessionKey == conexion.SessionKey).FirstOrDefault();
            if (data != null)
            {
                await _conexionRepository.Delete((Guid)data.Id);
            }
        }
    }
}
